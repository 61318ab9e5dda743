using UnityEngine;

/// <summary>
/// A pool of floating texts, such as the damage over a unit; each message takes the next one in
/// turn, oldest first.
/// </summary>
public class TextEffect : MonoBehaviour
{
    static TextEffect[] pool;
    static int next;

    TextMesh textMesh;
    float timeLeft;

    public static void Init(Transform parent, int count)
    {
        pool = new TextEffect[count];
        next = 0;
        for (int i = 0; i < count; i++)
        {
            pool[i] = Utils.Create<TextEffect>(parent);
        }
    }

    /// <summary>
    /// Shows text at position, local to the parent given to Init, for time seconds.
    /// </summary>
    public static void ShowMessage(string text, Vector3 position, float time)
    {
        TextEffect effect = pool[next];
        next = (next + 1) % pool.Length;
        effect.transform.localPosition = position;
        effect.timeLeft = time;
        effect.textMesh.text = text;
    }

    void Awake()
    {
        textMesh = gameObject.AddComponent<TextMesh>();
    }

    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                textMesh.text = "";
            }
        }
    }
}
