using UnityEngine;

public class Sort : MonoBehaviour {
    string[] sortLable = { "Unsort", "Sort ▽" , "Sort △" };

    // Use this for initialization
    void Start () {
       Dice.isDiceSort = 1;

    }

	// Update is called once per frame
	void Update () {
        // Dice.isDiceSort is used as the index, so it must stay within 0..2.
        GetComponent<TextMesh>().text = sortLable[Dice.isDiceSort];
	}

    void OnMouseUpAsButton()
    {

        // Cycles between 1 and 2; index 0 (Unsort) is never reached from here.
        if(Dice.isDiceSort <= 1){ Dice.isDiceSort++;}
       else Dice.isDiceSort = 1;

    }

}
