/*
 * Each unpaused frame turns the object about z to point at the mouse cursor in world space, and
 * flips it when aiming left, recording that in left.
 */
using UnityEngine;

public class MouseMove2D : MonoBehaviour
{
    public bool left = false;
    void Update()
    {

        // Shoot this direction
        if (!PauseMenu.isPaused)
        {
            Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
            difference.Normalize();

            float rotation = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rotation);

            // Atan2 gives -180 to 180 degrees, so a cursor up and left at (-1, 1) gives 135 and
            // the object is turned 180 about x.
            if (rotation > 90f || rotation < -90f)
            {
                transform.Rotate(180f, 0f, 0f);
                left = true;
            }
            else
            {
                left = false;
            }
        }
    }
    
}
