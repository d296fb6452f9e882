/*
 * Writes a fixed XML document to a file when its object is clicked. Save builds the whole tree in
 * one LINQ to XML expression, a library root holding four track elements, and then writes it over
 * any existing file of that name.
 */
using System.Xml.Linq;
using UnityEngine;

public class XMLSave : MonoBehaviour
{

    private void Save()
    {
        print("Save");
        // A relative name, so the file goes to the process working directory.
        string fileName = "Dices.xml";

        // Each uid++ uses the current value and then adds one, and arguments are evaluated left to
        // right, so the tracks get ids 1 to 4 in order.
        int uid = 1;
        XDocument doc = new XDocument(
            new XElement("library",
                new XElement("track",
                new XAttribute("id", uid++),
                new XAttribute("genre", "Rap"),
                new XAttribute("time", "3:24"),
                new XElement("name", "Who We Be RMX (feat. 2Pac)"),
                new XElement("artist", "DMX"),
                new XElement("album", "The Dogz Mixtape: Who's Next?!")),
                new XElement("track",
                new XAttribute("id", uid++),
                new XAttribute("genre", "Rap"),
                new XAttribute("time", "5:06"),
                new XElement("name", "Angel (ft. Regina Bell)"),
                new XElement("artist", "DMX"),
                new XElement("album", "...And Then There Was X")),
                new XElement("track",
                new XAttribute("id", uid++),
                new XAttribute("genre", "Break Beat"),
                new XAttribute("time", "6:16"),
                new XElement("name", "Dreaming Your Dreams"),
                new XElement("artist", "Hybrid"),
                new XElement("album", "Wide Angle")),
                new XElement("track",
                new XAttribute("id", uid++),
                new XAttribute("genre", "Break Beat"),
                new XAttribute("time", "9:38"),
                new XElement("name", "Finished Symphony"),
                new XElement("artist", "Hybrid"),
                new XElement("album", "Wide Angle"))
             )
        );
        // Errors such as an unwritable directory are thrown from here and are not caught in this
        // method.
        doc.Save(fileName);

    }

    void OnMouseUpAsButton()
    {
        Save();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
