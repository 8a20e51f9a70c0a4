/*
 * Keeps an outline as a list of double-precision points and turns it into Clipper2 paths and back,
 * so the slicer can use Clipper for area, point-in-polygon tests and boolean cuts. Create builds a
 * circle, while ToOffset and ToWorldSpace return moved copies and leave the original unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using UnityEngine;

/// <summary>
/// An outline of points, the Slicer2D part's shape.
/// </summary>
public class Polygon2D
{
    public enum PolygonType
    {
        Circle,
    }

    public static int defaultCircleVerticesCount = 25;

    public List<Vector2D> pointsList = new List<Vector2D>();

    public Polygon2D()
    {
    }

    public Polygon2D(PathD path)
    {
        pointsList = path.Select(p => new Vector2D(p.x, p.y)).ToList();
    }

    public PathD ToPath() => new PathD(pointsList.Select(p => new PointD(p.x, p.y)));

    /// <summary>
    /// A circle of defaultCircleVerticesCount points around the origin.
    /// </summary>
    public static Polygon2D Create(PolygonType type, float size)
    {
        Polygon2D polygon = new Polygon2D();
        for (int i = 0; i < defaultCircleVerticesCount; i++)
        {
            // With 25 vertices each step is 14.4 degrees, so points run from 0 to 345.6 degrees
            // counter-clockwise and the closing edge spans the last step.
            double angle = 2 * Math.PI * i / defaultCircleVerticesCount;
            polygon.pointsList.Add(new Vector2D(Math.Cos(angle) * size, Math.Sin(angle) * size));
        }
        return polygon;
    }

    public Polygon2D ToOffset(Vector2D pos)
    {
        return new Polygon2D { pointsList = pointsList.Select(p => new Vector2D(p.x + pos.x, p.y + pos.y)).ToList() };
    }

    public Polygon2D ToWorldSpace(Transform transform)
    {
        return new Polygon2D { pointsList = pointsList.Select(p => new Vector2D(transform.TransformPoint(new Vector2((float)p.x, (float)p.y)))).ToList() };
    }

    /// <summary>
    /// Whether every point of poly lies inside this outline.
    /// </summary>
    public bool PolyInPoly(Polygon2D poly)
    {
        PathD path = ToPath();
        // Only IsInside passes, so a point on the edge counts as outside; a poly with no points
        // gives true.
        return poly.pointsList.All(p => Clipper.PointInPolygon(new PointD(p.x, p.y), path) == PointInPolygonResult.IsInside);
    }
}
