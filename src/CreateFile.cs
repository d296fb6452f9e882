using UnityEngine;

public class CreateFile : MonoBehaviour
{
    void OnMouseUpAsButton()
    {       
        // The name is relative, so the file lands in the process working directory; the write and
        // append branches below use "my file.txt", which differs in case.
        System.IO.FileInfo file = new System.IO.FileInfo("my File.txt");
        if (!file.Exists)
        {
            // Create returns an open stream; closing it at once releases the handle so later
            // writers can open the file.
            file.Create().Close();
            if(Main.debagFlag) print("File");
        }
    }
  
    // Start is called before the first frame update
    void Start()
    {
               
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(2))
        {
            // This constructor overwrites any existing content, while the left-button branch below
            // appends.
            System.IO.StreamWriter writer = new System.IO.StreamWriter("my file.txt");     
            writer.WriteLine("Первая запись");
            writer.Close();
         
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (Main.debagFlag) print("Dnjhfz запись");
            System.IO.FileInfo file = new System.IO.FileInfo("my file.txt");
            System.IO.StreamWriter writer = file.AppendText();
            writer.WriteLine("Вторая запись");
            writer.Close();
        }

        if (Input.GetMouseButtonDown(1))
        {
            // Throws if the file does not exist yet; nothing here creates it before a right click.
            System.IO.StreamReader reader = new System.IO.StreamReader("my file.txt");
            string s = string.Empty;
            while(!reader.EndOfStream)
            {
                // Lines are joined with no separator, so line breaks are lost in the printed text.
                s = s + reader.ReadLine();
                s = s + string.Empty;
            }
            reader.Close();
            if (Main.debagFlag) print(s);
        }

    }

}
