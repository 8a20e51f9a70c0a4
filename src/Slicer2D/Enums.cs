/*
 * Declares enumerations with explicit integer values. Two are for the slicer: line ending shapes
 * and slice kinds. One is a layer choice between all and selected. The rest configure polygon
 * triangulation: orientation, algorithm and mode.
 */
using Polygon2DTriangulation;
using UnityEngine;

namespace Slicer2D
{
    public enum Slicer2DLineEndingType
    {
        Square  = 0,
        Circle  = 1,
    }
}

/// <summary>
/// Declared outside any namespace, so code can use it without a using directive; explicit numbers
/// stay fixed if members are reordered.
/// </summary>
public enum Slice2DType
{
    Undefined       = 0,
    Linear          = 1,
    LinearCut       = 2,
    Complex         = 3,
    ComplexCut      = 4,
    ComplexTracked  = 5,
    Point           = 6,
    Polygon         = 7,
    Explode         = 8,
    ExplodeByPoint  = 9,
    ExplodeInPoint  = 10,
}

public enum Slice2DLayerType
{
    All             = 0,
    Selected        = 1,
}

namespace Polygon2DTriangulation
{
    public enum Orientation
    {
        CW          = 0,
        CCW         = 1,    // Counterclockwise
        Collinear   = 2
    } 

    public enum TriangulationAlgorithm
    {
        DTSweep = 0
    }

    public enum TriangulationMode
    {
        Unconstrained   = 0,
        Constrained     = 1,
        Polygon         = 2
    }
}
