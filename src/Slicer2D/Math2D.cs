/// <summary>
/// Tests whether two segments cross by the sign of cross products: each segment's ends must lie
/// strictly on opposite sides of the other's line, so touching gives false.
/// </summary>
public static class Math2D
{
    /// <summary>
    /// Whether the two segments cross.
    /// </summary>
    public static bool LineIntersectLine(Pair2D lineA, Pair2D lineB)
    {
        return Side(lineB, lineA.A) * Side(lineB, lineA.B) < 0 && Side(lineA, lineB.A) * Side(lineA, lineB.B) < 0;
    }

    static double Side(Pair2D line, Vector2D p)
    {
        return (line.B.x - line.A.x) * (p.y - line.A.y) - (line.B.y - line.A.y) * (p.x - line.A.x);
    }
}
