/*
 * Works with a text file at a relative path: clicking the object creates the file if it is absent,
 * the middle mouse button overwrites it with one line, the left button appends a line, and the
 * right button reads it back and prints it when debugging is on.
 */
using UnityEngine;

public class CreateFile : MonoBehaviour
{
    void OnMouseUpAsButton()
    {       
        // The name is relative, so the file lands in the process working directory.
        System.IO.FileInfo file = new System.IO.FileInfo("my file.txt");
        if (!file.Exists)
        {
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
            // Opening a StreamWriter on a path truncates existing content, so the file then holds
            // only this line.
            System.IO.StreamWriter writer = new System.IO.StreamWriter("my file.txt");     
            writer.WriteLine("Первая запись");
            writer.Close();
         
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (Main.debagFlag) print("Dnjhfz запись");
            System.IO.FileInfo file = new System.IO.FileInfo("my file.txt");
            // AppendText creates the file if it is missing and writes at its end.
            System.IO.StreamWriter writer = file.AppendText();
            writer.WriteLine("Вторая запись");
            writer.Close();
        }

        if (Input.GetMouseButtonDown(1) && System.IO.File.Exists("my file.txt"))
        {
            System.IO.StreamReader reader = new System.IO.StreamReader("my file.txt");
            string s = string.Empty;
            // Each line is rebuilt with a trailing newline, since ReadLine strips line endings.
            while(!reader.EndOfStream)
            {
                s = s + reader.ReadLine();
                s = s + "\n";
            }
            reader.Close();
            if (Main.debagFlag) print(s);
        }

    }

}
