/*
 * Moves its object away along z when a scene switch is requested, and moves it in once on its
 * first update; it also logs camera-move requests from SettingsButton and clears them. MoveDice
 * clears SwitchScene.sceneSwitch when it finishes, and csceneOut stops Update from starting a
 * second outgoing move while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Artillary : MonoBehaviour
{
    public string seneName;
    private bool csceneOut = false;
    private bool csceneIn = true ;


    IEnumerator MoveDice()
    {
        print("Start CR");

        Vector3 position = gameObject.transform.position;

        for (int i = 1; i < 50; i++)
        {
            // The step grows with i: 4.1 units at i=1 and 196.1 at i=49, about 4904.9 in total
            // over 49 fixed steps.
            position.z -= 0.1f + (i*4);
            transform.position = position;
            yield return new WaitForFixedUpdate();
        }
            SwitchScene.sceneSwitch = false;
            csceneOut = false;
    }


    IEnumerator MoveDiceIn()
    {
  
        Vector3 position = gameObject.transform.position;
        position.z = -1000;
        transform.position = position;

       for (int i = 1; i < 50; i++)
        {
        // Dividing and then subtracting 10 pulls z quickly toward -10: -1000 becomes -1010, then
        // -515, then about -181.7 and -55.4.
        position.z /= i; 
        position.z -= 10;
        transform.position = position;
        yield return new WaitForSeconds(0.01f);
        }


    }

    void Update()
    {

        if (SettingsButton.sholdWeMoveCamera)
        {
            if (SettingsButton.moveToString == "MainScreen")
            {
                print("Camera GO to MainScreen");
            }
            else
            if (SettingsButton.moveToString == "Settings")
            {
                print("Camera GO to Settings!");
            }
            SettingsButton.sholdWeMoveCamera = false;
        }

        if (SwitchScene.sceneSwitch && !csceneOut)
        {
            csceneOut = true;
            StartCoroutine(MoveDice());
        }

        if (csceneIn)
        {
            StartCoroutine(MoveDiceIn());
            csceneIn = false;
        }

    }

}
