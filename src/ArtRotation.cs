using UnityEngine;
using DG.Tweening;

public class ArtRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The switch is one-shot per tap: one random Z spin, then reset so later frames don't
        // retrigger it.
        if (Dice.ArtRotationSwitch == true)
        {

            transform
                .DORotate(new Vector3(0,0, Random.Range(0, 360)), 1f, RotateMode.FastBeyond360); 

            Dice.ArtRotationSwitch = false;
        }
    }
}
