// Stands in for Unity's TextMesh: instead of drawing, it writes "name: text" to standard output each
// time its text is set to a new value that is not empty.
namespace UnityEngine;

public class TextMesh : Component
{
    string shown = "";

    public string text
    {
        get { return shown; }
        set
        {
            if (value != shown && !string.IsNullOrEmpty(value))
            {
                System.Console.WriteLine(name + ": " + value);
            }
            shown = value;
        }
    }
}
