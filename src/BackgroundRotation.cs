/*
 * Spins its object around z: slowly each frame while animation is on, and ten times faster while
 * dragged, with both rates scaled by frame time.
 */
using UnityEngine;

public class BackgroundRotation : MonoBehaviour
{
    public float roTationSpeed = 1.0f;
 

    private void OnMouseDrag()
    {
        gameObject.transform.Rotate(Vector3.forward * roTationSpeed * 10.0f *  Time.deltaTime);
    }

    void Update()
    {        
        if (AnimationSwitcher.isAnimationTornOn)
        {
            gameObject.transform.Rotate(Vector3.forward * roTationSpeed  *   Time.deltaTime);
        }     
       
    }

}
