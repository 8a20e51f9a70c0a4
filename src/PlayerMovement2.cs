/*
 * Each frame reads the P2H axis for speed and animation and the P2J button or axis for jumps, then
 * passes both to the controller on each physics step.
 */
using UnityEngine;

public class PlayerMovement2 : MonoBehaviour
{
    public float runSpeed = 40f;
    int jumpCounter = 0;
    int jumpCooldown = 60;

    public CharacterController2D2 controller;
    public Animator animator;

    float horizontalMove = 0f;
    bool jump = false;

    // Update is called once per frame
    void Update()
    {
        horizontalMove = Input.GetAxisRaw("P2H") * runSpeed;

        animator.SetFloat("Speed", Mathf.Abs(horizontalMove));

        // A jump sets the counter to 1 and it climbs each frame; once it reaches 60 it resets, so
        // the next jump comes 60 Update frames later, a time that depends on frame rate.
        if (jumpCounter == jumpCooldown)
        {
            jumpCounter = 0;
        }

        if (jumpCounter != 0)
        {
            jumpCounter+=1;
        }

        if (Input.GetButtonDown("P2J") || Input.GetAxisRaw("P2J") == 1)
        {
            if (jumpCounter == 0)
            {
                jump = true;
                jumpCounter += 1;
            }
        }
    }

    void FixedUpdate()
    {
        controller.Move(horizontalMove * Time.fixedDeltaTime, false, jump);
        jump = false;
    }


}
