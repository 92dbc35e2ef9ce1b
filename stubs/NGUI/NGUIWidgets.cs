// Stand-in for NGUI's widgets (NGUIWidget, NGUILabel, NGUISprite, NGUITexture, NGUIPanel): they keep the state they are given and draw nothing.
using System.Text.RegularExpressions;
using UnityEngine;

public class NGUIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha = 1f;

    // Snaps the widget to whole pixels.
    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
    }
}

public class NGUILabel : NGUIWidget
{
    public string text = string.Empty;
    public int fontSize = 20;
    public int lineWidth;   // 0: no limit

    // Printed size in font-size units: x = widest line in characters, y = number of lines (colour codes [rrggbb] and [-] print nothing).
    public Vector2 relativeSize
    {
        get
        {
            string[] lines = Regex.Replace(text ?? string.Empty, @"\[([0-9a-fA-F]{6}|-)\]", string.Empty).Split('\n');
            int width = 0;
            foreach (string line in lines) if (line.Length > width) width = line.Length;
            return new Vector2(width, lines.Length);
        }
    }

    // Shrinks the label so its widest line fits lineWidth, else keeps it at full size.
    public void FitLabel()
    {
        float width = relativeSize.x * fontSize, scale = 1f;
        if (lineWidth > 0 && width > lineWidth) scale = lineWidth / width;
        transform.localScale = new Vector3(scale, scale, 1f);
    }
}

public class NGUISprite : NGUIWidget
{
    public string spriteName = string.Empty;
}

public class NGUITexture : NGUIWidget
{
    public Texture mainTexture;
    public Shader shader;
}

public class NGUIPanel : MonoBehaviour
{
    public float alpha = 1f;
}
