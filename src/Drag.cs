/*
 * Moves its object to the xyz position when pressed, and logs the move.
 */
using UnityEngine;


public class Drag : MonoBehaviour
{
    public Vector3 xyz = new Vector3(0,0,0);

    void OnMouseDown()
    {

        transform.position = xyz;
        print("Перемещаем"+gameObject.name+"в "+xyz);
    }
}
