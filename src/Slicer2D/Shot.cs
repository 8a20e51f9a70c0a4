/*
 * Moves a projectile and resolves its first collision. Start launches it along its right axis, and
 * Update destroys it once it leaves a fixed rectangle. Hitting an object named P2 or Player1
 * damages that player. Hitting anything else cuts a 0.3-radius circle out of every slicer object
 * at the impact point. After any collision the projectile destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Slicer2D
{
    public class Shot : MonoBehaviour
    {
        public Rigidbody2D rb;
        public float speed = 20f;
        public int damage = 7;

        void Start()
        {
            rb.velocity = transform.right * speed;
        }

        void Update()
        {
            float x = gameObject.transform.position.x;
            float y = gameObject.transform.position.y;

            // Hard-coded bounds: x outside -32..35 or y outside -22..25 removes the shot.
            if (x < -32 || x > 35 || y < -22 || y > 25)
                Destroy(gameObject);
        }

        void OnCollisionEnter2D(Collision2D col)
        {
            if (col.gameObject.name == "P2")
            {
                Player2 p = col.gameObject.GetComponent<Player2>();

                if (p != null)
                    p.TakeDamage(damage);
            }
            else if (col.gameObject.name == "Player1")
            {
                Player1 p = col.gameObject.GetComponent<Player1>();

                if (p != null)
                    p.TakeDamage(damage);
            }
            else
            {
                Vector2D start = new Vector2D(transform.position);

                // A static setting, so later circle creation elsewhere also uses it.
                Polygon2D.defaultCircleVerticesCount = 15;
                Polygon2D slicer = Polygon2D.Create(Polygon2D.PolygonType.Circle, 0.3f);
                Polygon2D d = Polygon2D.Create(Polygon2D.PolygonType.Circle, 0.5f);

                slicer = slicer.ToOffset(start);
                d = d.ToOffset(start);

                foreach (Slicer2D s in Slicer2D.GetListCopy())
                {
                    // Shape is converted to world space to match the slicer circle, which is
                    // offset to the world impact position.
                    Slice2D result = Slicer2D.API.PolygonSlice(s.shape.GetLocal().ToWorldSpace(s.transform), slicer);

                    if (result.GetPolygons().Count > 0)
                    {
                        // Iterates a copy because removing from the list being enumerated would
                        // throw.
                        foreach (Polygon2D p in new List<Polygon2D>(result.GetPolygons()))
                        {
                            if (d.PolyInPoly(p))
                                result.GetPolygons().Remove(p);
                        }

                        if (result.GetPolygons().Count > 0)
                        {
                            s.PerformResult(result.GetPolygons(), new Slice2D());
                        }
                        else
                        {
                            // Every resulting piece was removed, so the whole object is destroyed.
                            Destroy(s.gameObject);
                        }
                    }
                }
            }

            Destroy(gameObject);
        }
    }
}
