using System.Collections.Generic;

/// <summary>
/// A slice's result: the pieces it made.
/// </summary>
public class Slice2D
{
    List<Polygon2D> polygons = new List<Polygon2D>();

    public List<Polygon2D> GetPolygons()
    {
        return polygons;
    }
}
