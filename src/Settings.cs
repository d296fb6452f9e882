/*
 * Static data shared by other scripts: six vectors and the quotes that RollResaltText shows.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

    /// <summary>
    /// Empty; every member is static, so callers use the class without an instance.
    /// </summary>
    public Settings() {

    }

    /// <summary>
    /// Exactly six entries, read by index 0 to 5, so reordering them changes what each index
    /// returns.
    /// </summary>
    public static Vector3[] d6Vectors =
     {
         new Vector3(   0, 270,     0),
         new Vector3(   0, 180,     0),
         new Vector3(  90, 270,    90),
         new Vector3( 180, 180,     0),
         new Vector3( 180,  90,    90),
         new Vector3(   0, 270,   180)
     };

    /// <summary>
    /// RollResaltText picks an index with Random.Range(0, quotes.Length), so entries can be added
    /// without changing that caller. The array must stay non-empty: with zero entries the range
    /// returns 0 and indexing throws. Each \n starts a new line in the TextMesh, which does not
    /// wrap by itself, so long quotes need their own breaks.
    /// </summary>
    public static string[] quotes =
     {
        "A good soldier obeys without question. \nA good officer commands without doubt.",
        "Blessed is the mind too small for doubt.",
        "To admit defeat is to blaspheme \nagainst the Emperor.", 
        "For those who seek perfection there can \nbe no rest on this side of the grave.",
        "The difference between heresy and \ntreachery is ignorance.",
        "Knowledge is power, guard it well.",
        "An open mind is like a fortress with \nits gates unbarred and unguarded.",
        "Innocence proves nothing.",
        "Success is commemorated; \nFailure merely remembered.",
        "Even a man who has nothing \ncan still offer his life.",
        "Only in death does duty end.",
        "No man died in His service \nthat died in vain.",
        "Hope is the first step on the \nroad to disappointment.",
        "There is no such thing as innocence, \nonly degrees of guilt.",
        "Beginning reform is beginning revolution.",
        "Educate men without faith and you \nbut make them clever devils.",
        "Success is measured in blood; \nyours or your enemy´s.",
        "The man who has nothing \ncan still have faith.",
        "Burn the heretic. Kill the mutant. \nPurge the unclean.",
        "It is better to die for the Emperor \nthan to live for yourself.",
        "Fear denies faith.",
        "Foolish are those who fear nothing, \nyet claim to know everything.",
        "Brave are they who know everything \nyet fear nothing.",
        "Happiness is a delusion of the weak.",
        "All souls call out for salvation.",
        "Life is the Emperor's currency, \nspend it well.",
        "A suspicious mind is a healthy mind.",
        "Cowards die in shame.",
        "Faith without deeds is worthless.",
        "True Happiness stems \nonly from Duty.",
        "The blood of martyrs is the \nseed of the Imperium.",
        "Heresy grows from idleness.",
        "There is only the Emperor, \nand he is our shield and protector.",
        "Truth is Subjective.",
        "Damnation is Eternal.",
        "Know the Mutant; Kill the Mutant.",
        "To Question is to doubt.",
        "He who keeps silent consents.",
        "Prayer cleanses the soul, \nPain cleanses the body.",
        "Death by thy Compass.",
        "Zeal is its own Excuse.",
        "Work earns Salvation.",
        "Without him there is nothing.",
        "Only the Emperor is all.",
        "Hatred is the emperor's \ngreatest gift to humanity.",
        "Victory needs no explanation, \ndefeat allows none.",
        "A small mind is easily \nfilled with faith."


     };

}
