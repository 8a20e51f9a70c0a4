/*
 * Tracks player two's health from the static maxHealth and scales each hit by the static mod, both
 * written by the lobby. The object is destroyed when health reaches zero or it leaves the box x
 * -32..35, y -22..25.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{

    public int P2HP;
    public static int maxHealth = 200;
    public static float mod = 1.0f;

    public HealthBar hpbar;

    void Start()
    {
        P2HP = maxHealth;
        hpbar.SetMaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        float x = gameObject.transform.position.x;
        float y = gameObject.transform.position.y;

        if (x < -32 || x > 35 || y < -22 || y > 25)
        {
            Die();
        }
    }

    public void SetMaxHealth(int max)
    {
        maxHealth = max;
        hpbar.SetMaxHealth(maxHealth);
    }

    public void TakeDamage(int damage)
    {
        // The cast truncates, so 25 damage at 0.25x takes 6.
        P2HP -= (int)(damage * mod);
        hpbar.SetHealth(P2HP);
        if (P2HP <= 0)
        {
            Die();
        }

    }

    void Die()
    {
        P2HP = 0;
        hpbar.SetHealth(0);
        Destroy(gameObject);
        
    }




}
