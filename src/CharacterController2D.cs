using UnityEngine;

/// <summary>
/// Moves a player's body sideways and lets it jump while it stands on something.
/// </summary>
public class CharacterController2D : MonoBehaviour
{
    public Rigidbody2D rb;
    public Transform groundCheck;
    public float jumpForce = 5f;

    /// <summary>
    /// move is a distance per fixed step, so the body's speed is move × 10 units a second.
    /// </summary>
    public void Move(float move, bool crouch, bool jump)
    {
        rb.velocity = new Vector2(move * 10f, rb.velocity.y);

        if (jump)
        {
            foreach (Collider2D c in Physics2D.OverlapPointAll(groundCheck.position))
            {
                if (c.gameObject != gameObject)
                {
                    rb.velocity = new Vector2(rb.velocity.x, jumpForce);
                }
            }
        }
    }
}
