/*
 * Moves to the next background sprite on each click and wraps to the first after the last; with
 * three sprites, starting at 0, the index runs 1, 2, 0.
 */
using UnityEngine;

public class BackGroundChanger : MonoBehaviour
{
    public int BackGroundIterator;
    public Sprite[]  BackgroundArray = new Sprite[1]; 

    void BackGroundSwitch() {

        if (BackGroundIterator < BackgroundArray.Length-1) { BackGroundIterator++; }
        else {BackGroundIterator = 0;}

        gameObject.GetComponent<SpriteRenderer>().sprite = BackgroundArray[BackGroundIterator];
    }

    void OnMouseUpAsButton()
    {
        BackGroundSwitch();
    }


}
