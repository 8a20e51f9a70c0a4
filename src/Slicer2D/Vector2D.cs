using UnityEngine;

/// <summary>
/// A 2D point of the Slicer2D part.
/// </summary>
public class Vector2D
{
    public double x;
    public double y;

    public Vector2D(double x, double y)
    {
        this.x = x;
        this.y = y;
    }

    public Vector2D(Vector2 v) : this(v.x, v.y)
    {
    }

    public static implicit operator Vector2D(Vector2 v) => new Vector2D(v);
}
