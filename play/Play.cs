using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: builds what the game's scene held and runs frames at 60 a second on the Unity
/// stand-in. Each line of standard input is one frame's input: the names of the keys held in that
/// frame (W A S D UpArrow DownArrow LeftArrow RightArrow Escape, any case), or "tap X Y", a touch
/// at screen point X, Y that begins in that frame and ends in the next. Frames go on while no line
/// waits; it ends at Application.Quit, or once standard input has ended and all its lines are used.
/// </summary>
public static class Play
{
    public const float FRAME_TIME = 1 / 60f;

    public static void BuildScene()
    {
        GameObject mainCamera = new GameObject();
        mainCamera.name = "Main Camera";
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>().orthographicSize = 12;
        mainCamera.AddComponent<Control>();
        GameObject game = new GameObject();
        game.name = "Game";
        game.AddComponent<Game>();
    }

    static void Main()
    {
        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool inputEnded = false;
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = System.Console.ReadLine()) != null)
            {
                lines.Enqueue(line);
            }
            Volatile.Write(ref inputEnded, true);
        });
        reader.IsBackground = true;
        reader.Start();

        BuildScene();
        Stopwatch clock = Stopwatch.StartNew();
        List<Touch> ending = new List<Touch>();
        for (long frame = 1; !Host.quitCalled; frame++)
        {
            bool ended = Volatile.Read(ref inputEnded);
            string text;
            if (!lines.TryDequeue(out text) && ended && ending.Count == 0)
            {
                break;
            }
            List<KeyCode> keys = new List<KeyCode>();
            List<Touch> touches = ending;
            ending = new List<Touch>();
            string[] words = (text ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < words.Length; i++)
            {
                KeyCode key;
                float x, y;
                if (words[i].ToLowerInvariant() == "tap" && i + 2 < words.Length && Number(words[i + 1], out x) && Number(words[i + 2], out y))
                {
                    Touch touch = new Touch();
                    touch.fingerId = touches.Count;
                    touch.position = new Vector2(x, y);
                    touch.phase = TouchPhase.Began;
                    touches.Add(touch);
                    touch.phase = TouchPhase.Ended;
                    ending.Add(touch);
                    i += 2;
                }
                else if (System.Enum.TryParse(words[i], true, out key))
                {
                    keys.Add(key);
                }
                else
                {
                    System.Console.Error.WriteLine("unknown input: " + words[i]);
                }
            }
            Host.SetInput(keys, touches.ToArray());
            Host.Frame(FRAME_TIME);
            int wait = (int) (frame * FRAME_TIME * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0)
            {
                Thread.Sleep(wait);
            }
        }
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
    }
}
