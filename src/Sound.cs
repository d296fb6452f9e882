/*
 * Switches a shared sound setting between 0 (mute) and 1 on click and labels itself to match;
 * ButtonSound plays only when the value is non-zero.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    public static int soundSwitcher = 1;

    void Update()
    {

        if(soundSwitcher == 0)
        {GetComponent<TextMesh>().text = "Mute";}

        if (soundSwitcher == 1)
        {GetComponent<TextMesh>().text = "Dice";}

        if (soundSwitcher == 2)
        {GetComponent<TextMesh>().text = "Dice2";}

        if (soundSwitcher == 3)
        { GetComponent<TextMesh>().text = "Bolter"; }

    }

    void OnMouseUpAsButton()
    {

        // Clicks only reach 0 and 1, so the labels for 2 and 3 appear only if another script sets
        // those values.
        if (soundSwitcher < 1) { soundSwitcher++; }
        else soundSwitcher = 0;

    }

}
