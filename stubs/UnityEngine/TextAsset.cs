// Stands in for Unity's TextAsset: the text of a file under Resources.
namespace UnityEngine;

public class TextAsset : Object
{
    public string text { get; }

    public TextAsset(string text)
    {
        this.text = text;
    }
}
