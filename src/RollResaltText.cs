/*
 * Drives a tappable text panel through four views: a random quote, the sum broken down by face,
 * the average over all rolls, and per-face totals. Each tap moves showItem through 0, 1, 2, 3 and
 * back to 0; Update rebuilds the text every frame from these statics and Statistics. Setting
 * soldWeQuotes from elsewhere makes the quote view pick a new quote.
 */
using UnityEngine;


public class RollResaltText : MonoBehaviour
{
    public static int summ = 0;
    /// <summary>
    /// Index 0 counts ones and index 5 counts sixes, as the breakdown text shows.
    /// </summary>
    public static int[] count = new int[6];
    public static bool soldWeQuotes = false;

    int showItem;
    int quotesID;

    void OnMouseUpAsButton()
    {
        // Clearing it on every tap drops any pending request for a new quote.
        soldWeQuotes = false;
        if (showItem < 3)
        {
            showItem++;
        }
        else
        {
            showItem = 0;
        }
    }

        // Use this for initialization
        void Start () {

        // The int overload excludes the upper bound, so every index it returns is valid for the
        // array.
        quotesID = Random.Range(0, Settings.quotes.Length);

    }
	
	// Update is called once per frame
	void Update () {

        if (showItem == 1)
        {
            GetComponent<TextMesh>().text = summ.ToString() + " = 6*" + count[5].ToString() + " + 5*" + count[4].ToString() + " + 4*" + count[3].ToString() + " + 3*" + count[2].ToString() + " + 2*" + count[1].ToString() + " + 1*" + count[0].ToString();
        }

        if (showItem == 3)
        {
            GetComponent<TextMesh>().text = "Total Score (6..1):\n" + Statistics.rolls[5].ToString() + " - " + Statistics.rolls[4].ToString() + " - " + Statistics.rolls[3].ToString() + " - " + Statistics.rolls[2].ToString() + " - " + Statistics.rolls[1].ToString() + " - " + Statistics.rolls[0].ToString();
        }

        if (showItem == 2)
        {
            GetComponent<TextMesh>().text = "Averege:  " + Statistics.average.ToString() + "  from  " + Statistics.rollsNumber.ToString() + "  rolls";
        }


        if (showItem == 0)
        {   
            GetComponent<TextMesh>().text = Settings.quotes[quotesID];

            if (soldWeQuotes)
            {
                quotesID = Random.Range(0, Settings.quotes.Length);
                soldWeQuotes = false;
            }
            
        }

	}
}
