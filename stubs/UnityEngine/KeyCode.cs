// Stands in for Unity's KeyCode: the keys the game reads.
namespace UnityEngine;

public enum KeyCode
{
    W,
    A,
    S,
    D,
    UpArrow,
    DownArrow,
    LeftArrow,
    RightArrow,
    Escape
}
