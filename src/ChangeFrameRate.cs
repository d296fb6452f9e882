/*
 * Keeps 60 fps while the static time counter is above zero, counting it down each frame, and then
 * falls back to 30.
 */
using UnityEngine;

public class ChangeFrameRate : MonoBehaviour
{
    public static int time = 0;

    void Update()
    {  
        
        if (time <= 0)
        {
            Application.targetFrameRate = 30;
        }
        else
        {
            Application.targetFrameRate = 60;
            time--;
        }

    }
}
