using UnityEngine;

/// <summary>
/// Health and out-of-bounds death for player one.
/// </summary>
public class Player1 : MonoBehaviour
{

    public int P1HP;
    public static int maxHealth = 200;
    public static float mod = 1.0f;
    public HealthBar hpbar;

    void Start()
    {
        // maxHealth is static and was set by the lobby. It is 200 if the lobby was skipped.
        P1HP = maxHealth;
        hpbar.SetMaxHealth(maxHealth);
    } 

    // Update is called once per frame
    void Update()
    {
        float x = gameObject.transform.position.x;
        float y = gameObject.transform.position.y;

        // Leaving this box (x -32..35, y -22..25) kills instantly.
        if(x < -32 || x > 35 || y < -22 || y > 25)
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
        // The result truncates toward zero. For example, 25 damage at 0.25x is 6.25, which becomes
        // 6. HP may go negative until Die clamps it.
        P1HP -= (int)(damage * mod);

        hpbar.SetHealth(P1HP);
        if (P1HP <= 0)
        {
            
            Die();
        }

    }
    void Die()
    {
        P1HP = 0;
        hpbar.SetHealth(0);
        Destroy(gameObject);
    }




}
