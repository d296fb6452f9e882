/*
 * A click sets a shared flag that starts the outgoing camera and object moves; those moves clear
 * it when they finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour
{
    public string sceneName = "MainScreen";   
    public static bool sceneSwitch = false;

    void OnMouseUpAsButton()
    {
        print("sceneSwitch = true!!!");
        sceneSwitch = true;

    }

}
