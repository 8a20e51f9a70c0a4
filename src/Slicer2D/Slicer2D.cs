using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using UnityEngine;

namespace Slicer2D
{
    /// <summary>
    /// A slicable object, whose outline is its PolygonCollider2D's.
    /// </summary>
    public class Slicer2D : MonoBehaviour
    {
        public Shape shape => new Shape { collider = GetComponent<PolygonCollider2D>() };

        public class Shape
        {
            public PolygonCollider2D collider;

            public Polygon2D GetLocal()
            {
                return new Polygon2D { pointsList = collider.points.Select(p => new Vector2D(p)).ToList() };
            }
        }

        public static List<Slicer2D> GetListCopy()
        {
            return new List<Slicer2D>(FindObjectsOfType<Slicer2D>());
        }

        /// <summary>
        /// The pieces, in world space, become this object's shape: the first its own, each
        /// further one a copy's, so that ground cut in two stays as two.
        /// </summary>
        public void PerformResult(List<Polygon2D> result, Slice2D slice)
        {
            for (int i = 1; i < result.Count; i++)
            {
                Instantiate(this, transform.position, transform.rotation).SetOutline(result[i]);
            }
            SetOutline(result[0]);
        }

        void SetOutline(Polygon2D polygon)
        {
            GetComponent<PolygonCollider2D>().points = polygon.pointsList.Select(p => (Vector2)transform.InverseTransformPoint(new Vector2((float)p.x, (float)p.y))).ToArray();
        }

        public static class API
        {
            /// <summary>
            /// When the two outlines cross, the pieces of polygon outside the slice polygon and
            /// those inside it; else no pieces.
            /// </summary>
            public static Slice2D PolygonSlice(Polygon2D polygon, Polygon2D slicePolygon)
            {
                Slice2D result = new Slice2D();
                List<Pair2D> slicePairs = Pair2D.GetList(slicePolygon.pointsList);
                if (Pair2D.GetList(polygon.pointsList).Any(a => slicePairs.Any(b => Math2D.LineIntersectLine(a, b))))
                {
                    PathsD subject = new PathsD { polygon.ToPath() };
                    PathsD clip = new PathsD { slicePolygon.ToPath() };
                    foreach (PathD piece in Clipper.Difference(subject, clip, FillRule.NonZero, 4).Concat(Clipper.Intersect(subject, clip, FillRule.NonZero, 4)))
                    {
                        result.GetPolygons().Add(new Polygon2D(piece));
                    }
                }
                return result;
            }
        }
    }
}
