using UnityEngine;

/// <summary>
/// Runs in the editor as well, so objects snap while being placed in the scene view.
/// </summary>
[ExecuteInEditMode]
public class EditorGrid : MonoBehaviour
{
    private float x,y,z;
    public float cell_size = 0.05f;

    // Start is called before the first frame update
    void Start()
    {
      x = 0;
      y = 0;
      z = 0;
    }

    // Update is called once per frame
    void Update()
    {
    // Snaps x and y to the nearest multiple of cell_size, e.g. 0.137 / 0.05 = 2.74, rounded to 3,
    // gives 0.15; z is left free.
    x = Mathf.Round(transform.position.x / cell_size) * cell_size;
    y = Mathf.Round(transform.position.y / cell_size) * cell_size;
    z = transform.position.z;
    transform.position = new Vector3(x, y, z);
    }
}
