/*
 * Holds shared state that other scripts read and write: the current material and set name, and a
 * debug flag. Each frame it also sets the frame rate: 60 while frameRateIterator counts down,
 * otherwise 24.
 */
using UnityEngine;

public class Main : MonoBehaviour
{   public static Material material;
    public static bool isMaterialChange;
    public static string actualSetName;
    public string actualSetNamePublic = "RedBox";
    public static int frameRateIterator = 0;
   

    void Awake()     
    {  
        Application.targetFrameRate = 60;
    }
    /// <summary>
    /// Read by other scripts to decide whether to print debug output.
    /// </summary>
    public static bool debagFlag = true;
      


    // Use this for initialization
    void Start () {
      
      actualSetName = actualSetNamePublic;
     
    }

    // Update is called once per frame
    void Update () {

        if (frameRateIterator > 0)
        {
            Application.targetFrameRate = 60;
            frameRateIterator--;
        }
        else
        {
            Application.targetFrameRate = 24;
        }
        
    }

}
