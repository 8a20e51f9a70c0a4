using System.Collections.Generic;

/// <summary>
/// A segment between two points.
/// </summary>
public class Pair2D
{
    public Vector2D A;
    public Vector2D B;

    public Pair2D(Vector2D A, Vector2D B)
    {
        this.A = A;
        this.B = B;
    }

    /// <summary>
    /// The segments between neighbouring points; with connect, also the last back to the first.
    /// </summary>
    public static List<Pair2D> GetList(List<Vector2D> list, bool connect = true)
    {
        List<Pair2D> pairs = new List<Pair2D>();
        for (int i = 1; i < list.Count; i++)
        {
            pairs.Add(new Pair2D(list[i - 1], list[i]));
        }
        if (connect && list.Count > 2)
        {
            pairs.Add(new Pair2D(list[list.Count - 1], list[0]));
        }
        return pairs;
    }
}
