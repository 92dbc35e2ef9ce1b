// Stand-in for the HyperGlyph gesture recogniser: collects a stroke and names the GestureSet template nearest to it (both resampled, centred and scaled; mean point distance).
using System.Collections.Generic;
using UnityEngine;

public static class HyperGlyph
{
    static GestureSet mSet;
    static readonly List<Vector2> mStroke = new List<Vector2>();

    public static void Init(GestureSet set)
    {
        mSet = set;
        mStroke.Clear();
    }

    public static void AddPoint(Vector2 point) { mStroke.Add(point); }

    // Ends the stroke; glyphname is empty when nothing matches.
    public static HyperGlyphResult Recognize()
    {
        HyperGlyphResult result = new HyperGlyphResult { glyphname = string.Empty };
        if (mSet != null && mSet.Templates != null && mStroke.Count > 1)
        {
            int n = System.Math.Max(mSet.ResampleSize, 2);
            float[] stroke = Normalize(mStroke, n, mSet.ScaleSize);
            float bestDist = float.MaxValue;
            foreach (Gesture g in mSet.Templates)
            {
                if (g.Points == null || g.Points.Count < 2) continue;
                float[] t = Normalize(g.Points, n, mSet.ScaleSize);
                float d = 0f;
                for (int i = 0; i < n; ++i) d += Dist(stroke[2 * i], stroke[2 * i + 1], t[2 * i], t[2 * i + 1]);
                d /= n;
                if (d < bestDist) { bestDist = d; result.glyphname = g.Name; }
            }
            if (bestDist < float.MaxValue) result.score = System.Math.Max(0f, 1f - bestDist / (0.5f * mSet.ScaleSize));
        }
        mStroke.Clear();
        return result;
    }

    static float Dist(float ax, float ay, float bx, float by)
    {
        return (float)System.Math.Sqrt((ax - bx) * (ax - bx) + (ay - by) * (ay - by));
    }

    // n points evenly spaced along the stroke, centred on their centroid, the larger side scaled to `size`; as x,y pairs.
    static float[] Normalize(List<Vector2> pts, int n, float size)
    {
        float length = 0f;
        for (int i = 1; i < pts.Count; ++i) length += Dist(pts[i - 1].x, pts[i - 1].y, pts[i].x, pts[i].y);
        float step = length / (n - 1), acc = 0f, px = pts[0].x, py = pts[0].y;
        List<float> res = new List<float> { px, py };
        for (int i = 1; i < pts.Count; ++i)
        {
            float qx = pts[i].x, qy = pts[i].y, d = Dist(px, py, qx, qy);
            while (step > 0f && acc + d >= step && res.Count < 2 * n)
            {
                float t = (step - acc) / d;
                px += t * (qx - px);
                py += t * (qy - py);
                res.Add(px);
                res.Add(py);
                d = Dist(px, py, qx, qy);
                acc = 0f;
            }
            acc += d;
            px = qx;
            py = qy;
        }
        while (res.Count < 2 * n) { res.Add(pts[pts.Count - 1].x); res.Add(pts[pts.Count - 1].y); }

        float cx = 0f, cy = 0f, minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
        for (int i = 0; i < n; ++i)
        {
            float x = res[2 * i], y = res[2 * i + 1];
            cx += x / n; cy += y / n;
            minX = System.Math.Min(minX, x); maxX = System.Math.Max(maxX, x);
            minY = System.Math.Min(minY, y); maxY = System.Math.Max(maxY, y);
        }
        float side = System.Math.Max(maxX - minX, maxY - minY), k = side > 0f ? size / side : 1f;
        float[] outp = new float[2 * n];
        for (int i = 0; i < n; ++i) { outp[2 * i] = (res[2 * i] - cx) * k; outp[2 * i + 1] = (res[2 * i + 1] - cy) * k; }
        return outp;
    }
}
