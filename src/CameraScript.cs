/*
 * Sizes the main camera for the screen shape, tweens it between the main and settings views, and
 * moves it out along z on a scene switch and in once at start. SettingsButton sets a static flag
 * and a target name; Update reads them, starts a DOTween move and clears the flag so it is handled
 * once. The scene-switch path matches Artillary: MoveCameraOut clears SwitchScene.sceneSwitch and
 * csceneOut when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CameraScript : MonoBehaviour
{
    public string seneName;
    private bool csceneOut = false;
    public int cameraHigh;

    private bool csceneIn = true;



    IEnumerator MoveCameraOut()
    {
        print("Start CR");

        Vector3 position = gameObject.transform.position;

        for (int i = 1; i < 50; i++)
        {
            // Travel grows each step, about 4904.9 units over the 49 fixed steps.
            position.z -= 0.1f + (i * 4);
            transform.position = position;
            yield return new WaitForFixedUpdate();
        }
        SwitchScene.sceneSwitch = false;
        csceneOut = false;
    }

    IEnumerator MoveCameraIn()
    {

        Vector3 position = gameObject.transform.position;
        position.z = -1000;
        transform.position = position;

        for (int i = 1; i < 50; i++)
        {
            position.z /= i;
            position.z -= 10;
            transform.position = position;
            yield return new WaitForSeconds(0.01f);
        }


    }

    void Start()
    {    
        // Casting one side to float avoids integer division, which would give 1 for a 1920 by 1080
        // screen.
        float ratio = (float)Screen.height / Screen.width;

        
        print("Screen.height = " + Screen.height);
        print("Screen.width = " + Screen.width);        
        print("Ratio = " + ratio);

        // Screens more than twice as tall as wide (2340 by 1080 gives about 2.17) get the larger
        // height.
        if ( ratio > 2.0f ) { cameraHigh = 780; }
        else                { cameraHigh = 630;}

        // 630 gives an orthographic size of 3.15 and 780 gives 3.9, half the visible height in
        // world units.
        float orthographicSizeRatio = cameraHigh / 200.0f;
        Camera.main.orthographicSize = orthographicSizeRatio;
    }

    void Update()
    {

        if (SettingsButton.sholdWeMoveCamera)
        {
            if (SettingsButton.moveToString == "MainScreen")
            {
                print("Camera GO to MainScreen");
                // Both targets keep z at -10, and the settings view lies 10 units to the right;
                // each tween lasts 0.3 seconds.
                transform.DOMove(new Vector3(0f, 0f, -10f), 0.3f, false);
            }
            else
            if (SettingsButton.moveToString == "Settings")
            {
                print("Camera GO to Settings!");
                transform.DOMove(new Vector3(10.0f, 0f, -10f), 0.3f, false);
            }
            SettingsButton.sholdWeMoveCamera = false;
        }

        // The flag stays set until the move finishes, so only one move is started for it.
        if (SwitchScene.sceneSwitch && !csceneOut)
        {
            csceneOut = true;
            StartCoroutine(MoveCameraOut());
        }

        if (csceneIn)
        {
            StartCoroutine(MoveCameraIn());
            csceneIn = false;
        }

    }


}
