/*
 * Rotates this object about Z in per-frame steps whenever the linked dice object's Dice component
 * has isAnimationEnds set. Update starts the coroutine, which clears the flag first so that only
 * one run starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Rotation : MonoBehaviour
{
    public GameObject dice;







    /// <summary>
    /// Runs rotationTime*10 frames; with 1.3 that is 13 steps. Each step adds the components of one
    /// random Z rotation to the current rotation.
    /// </summary>
    IEnumerator ArtilleryRotation()
    {
        if (Main.debagFlag == true)
        {
            print("CoRutine");
        }

        // StartCoroutine runs up to the first yield at once, so the flag is already false when
        // Update runs next frame.
        dice.GetComponent<Dice>().isAnimationEnds = false;

        // Chosen once, so every step adds the same rotation.
        Quaternion qFinalPosition = Quaternion.Euler(0, 0, Random.Range(0, 360));

        for (int i = 0; i < (dice.GetComponent<Dice>().rotationTime * 10); i++)
            
        {
            if (Main.debagFlag == true)
            {
                print("cycle");
            }

            Quaternion actualPosition = transform.rotation;
            // Components are summed one by one (x, y, z, w) rather than multiplied as rotations.
            actualPosition[0] = actualPosition[0] + qFinalPosition[0];
            actualPosition[1] = actualPosition[1] + qFinalPosition[1];
            actualPosition[2] = actualPosition[2] + qFinalPosition[2];
            actualPosition[3] = actualPosition[3] + qFinalPosition[3];

            transform.rotation = actualPosition;
            // One step per frame, applied at the end of that frame.
            yield return new WaitForEndOfFrame();
        }

        dice.GetComponent<Dice>().isAnimationEnds = false;
    }




    // Update is called once per frame
    void Update()

    {

        // Checked every frame.
        if (dice.GetComponent<Dice>().isAnimationEnds == true)
            

        {


            if (Main.debagFlag == true)
            {
                print("Rotate!!!");
            }
            StartCoroutine(ArtilleryRotation());
        }
        
    }
}
