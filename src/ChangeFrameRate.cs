using UnityEngine;

public class ChangeFrameRate : MonoBehaviour
{
    public static int time = 0;

    /// <summary>
    /// Lowercase, so Unity never calls this as the per-frame Update.
    /// </summary>
    void update()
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
