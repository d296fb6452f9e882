/*
 * Requests a camera move when clicked by setting a shared flag and a target view name, which
 * CameraScript reads and then clears.
 */
using UnityEngine;

public class SettingsButton : MonoBehaviour
{
    public static bool sholdWeMoveCamera;

    public enum ComponentType
    {
        MainScreen = 1,
        Settings   = 2,           
    }

    public ComponentType moveTo;

    public static string moveToString;


    void OnMouseUpAsButton()
    {
        sholdWeMoveCamera = true;

        // The enum name, "MainScreen" or "Settings", is what the camera compares against, so
        // renaming a member stops the match.
        moveToString = moveTo.ToString();

        print("sholdWeMoveCamera = " + sholdWeMoveCamera);
        print(this.gameObject.name + " moveTo = " + moveToString);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {

    }
}
