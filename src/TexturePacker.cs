using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// The frames of a texture packed by the TexturePacker tool, read from its generic XML export:
/// a TextureAtlas element with the texture's width and height, and a sprite element a frame with
/// its name n and its x, y, w and h in pixels, y counted down from the top.
/// </summary>
public class TexturePacker
{
    public struct Frame
    {
        public Rect uv;
        public Material material;
    }

    Dictionary<string, Frame> frames = new Dictionary<string, Frame>();

    public TexturePacker(string texture, string atlas)
    {
        Material material = new Material();
        material.mainTexture = Resources.Load(texture) as Texture2D;
        XmlDocument document = new XmlDocument();
        document.LoadXml((Resources.Load(atlas) as TextAsset).text);
        XmlElement root = document.DocumentElement;
        float width = Number(root, "width");
        float height = Number(root, "height");
        foreach (XmlElement sprite in root.GetElementsByTagName("sprite"))
        {
            Frame frame;
            frame.material = material;
            // uv counts up from the bottom of the texture.
            frame.uv = new Rect(Number(sprite, "x") / width, 1 - (Number(sprite, "y") + Number(sprite, "h")) / height,
                Number(sprite, "w") / width, Number(sprite, "h") / height);
            frames[sprite.GetAttribute("n")] = frame;
        }
    }

    public Frame SpriteByName(string name)
    {
        return frames[name];
    }

    static float Number(XmlElement element, string attribute)
    {
        return float.Parse(element.GetAttribute(attribute), CultureInfo.InvariantCulture);
    }
}
