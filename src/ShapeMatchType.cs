/*
 * Enumerates two shape-matching modes, world and local, with fixed values.
 */
using UnityEngine;

public enum ShapeMatchType
{
    World = 0,
    Local = 1,
}
