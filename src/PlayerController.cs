/*
 * Pushes its Rigidbody in the x-z plane on each physics step, using device tilt on Android and the
 * Horizontal and Vertical axes on other platforms.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed;

    void FixedUpdate()
    {
        float moveHorizontal;
        float moveVertical;

        if (Application.platform == RuntimePlatform.Android)
        {
            moveHorizontal = Input.acceleration.x;
            moveVertical = Input.acceleration.y;
        }
        else
        {
            moveHorizontal = Input.GetAxis("Horizontal");
            moveVertical = Input.GetAxis("Vertical");
        }


        Vector3 movement = new Vector3(moveHorizontal, 0f, moveVertical);

        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the force scales with it.
        GetComponent<Rigidbody>().AddForce(movement * speed * Time.deltaTime);
    }
}
