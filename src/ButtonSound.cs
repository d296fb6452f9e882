/*
 * Plays its AudioSource on click unless the shared Sound setting is 0.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public AudioSource audioClip;  

    void Start()
    {    
    }

    void OnMouseUpAsButton()
    {
            if     (Sound.soundSwitcher != 0) {audioClip.Play();}
    }

}
