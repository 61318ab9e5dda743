using UnityEngine;

/// <summary>
/// One line of debug text at the bottom of the view; each Set replaces the last.
/// </summary>
public class Trace
{
    static TextMesh line;

    public static void Set(string text)
    {
        if (line == null)
        {
            line = Utils.Create<TextMesh>(null, new Vector3(0, -Control.cameraHeight));
            line.name = "trace";
        }
        line.text = text;
    }
}
