using UnityEngine;

public class SettingsCameraLocation : MonoBehaviour {

    public static Vector3 settingsCameraLocation;



    // Use this for initialization
    void Start () {
        // These values are never read by the camera scripts, which move to x = 10 for settings.
        settingsCameraLocation.x = 4;
        settingsCameraLocation.y = 0;
        settingsCameraLocation.z = -10;
        if (Main.debagFlag) print(settingsCameraLocation);
        
    }

    // Update is called once per frame
    void Update () {
		
	}
}
