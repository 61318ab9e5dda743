// Stands in for Unity's Texture2D; the image is not read.
namespace UnityEngine;

public class Texture2D : Object
{
}
