using UnityEngine;

public class Statistics : MonoBehaviour
{
    public bool showAverege;
    public static int[] rolls = new int[6];
    public static float summ = 0;
    public static float rollsNumber = 0;
    public static float average = 0;
    public int value;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Recomputed every frame from the per-face counts, e.g. two sixes and a one give 13.
        summ = 0;
        for (int i = 0; i < rolls.Length; i++)
        {
            summ += rolls[i] * (i + 1);
        }

        // Guards division by zero; the average keeps its last value while there are no rolls.
        if(rollsNumber != 0)
        {
            average = (summ / rollsNumber);
        }


    }
}
