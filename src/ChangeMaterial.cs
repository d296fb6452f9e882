/*
 * Acts as a clickable set selector: a click, or starting with the default flag set, puts its
 * material and set name into Main's statics. Each frame the selected set spins around y, and an
 * object whose material is not the current one is tweened to 180 degrees about z.
 */
using UnityEngine;
using DG.Tweening;


public class ChangeMaterial : MonoBehaviour
{

    private Renderer rend;

    public Material material;

    public bool isThisDefoultMaterial = false;

    public string setName = "none";


    void OnMouseUpAsButton()
    {

        Main.isMaterialChange = true;
        Main.material = material;        
        Main.actualSetName = setName;
        print(setName);
    }

    // Use this for initialization
    void Start()
    {
        if (isThisDefoultMaterial)
        {
            Main.isMaterialChange = true;
            Main.material = material;           
            Main.actualSetName = setName;
        }

    }

    // Update is called once per frame
    void Update()
    {
              
        if ((Main.material != material) && (gameObject.transform.position != new Vector3(0.0f, 0.0f, 180f)))
        {

            transform.DORotate(new Vector3(0.0f, 0.0f, 180f), 0.1f, RotateMode.Fast);

        }

        if ((setName == Main.actualSetName))
        {
            // Spins at 80 degrees per second, scaled by frame time.
            gameObject.transform.Rotate(Vector3.up * 80.0f * Time.deltaTime);
        }

    }

}
