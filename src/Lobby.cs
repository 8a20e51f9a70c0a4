/*
 * Turns the lobby's toggle choices into match settings and hands them to the gameplay scene
 * through static fields on Player1, Player2 and isSpawn, which outlive the scene load that
 * destroys this object. Each frame, Update switches between one and two players on the Submit
 * button and shows the matching UI objects. Pressing A, or calling OnSubmit from the UI, reads all
 * three toggle groups, writes the statics and then loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Lobby : MonoBehaviour
{
    public  Toggle health1;
    public  Toggle health2;
    public  Toggle health3;
    public  Toggle health4;

    public  Toggle damage25;
    public  Toggle damage50;
    public  Toggle damage100;
    public  Toggle damage150;
    public  Toggle damage200;
    public  Toggle damage400;


    public  Toggle rounds1;
    public  Toggle rounds3;
    public  Toggle rounds5;
    public  Toggle rounds7;
    public  Toggle rounds9;

    public GameObject p1num;
    public GameObject p2num;
    public GameObject player2;
    public GameObject addPlayer;
    public GameObject removePlayer;

    

    /// <summary>
    /// Update only ever sets this to 1 or 2, and OnSubmit copies it to isSpawn.playerNum.
    /// </summary>
    public int playerNumber = 1;

    /// <summary>
    /// Returns the first toggle found on, checked top to bottom, so if health2 and health3 were
    /// both on the result is 200. With none on it falls back to 200, the players' own default.
    /// </summary>
    public int ActiveToggleHealth()
    {
        if(health1.isOn)
        {
            Debug.Log("health1");
            return 100;
        }
        if (health2.isOn)
        {
            Debug.Log("health2");
            return 200;
        }
        if (health3.isOn)
        {
            Debug.Log("health3");
            return 300;
        }
        if (health4.isOn)
        {
            Debug.Log("health4");
            return 400;
        }
        
        return 200;

    }

    /// <summary>
    /// Uses the same first-match scan. With no toggle on it returns 1x, which leaves damage
    /// unscaled in the players' TakeDamage.
    /// </summary>
    public float ActiveToggleDamage()
    {
        if (damage25.isOn)
        {
            Debug.Log(".25x");
            return .25f;
        }
        if (damage50.isOn)
        {
            Debug.Log(".50x");
            return .5f;
        }
        if (damage100.isOn)
        {
            Debug.Log("1.00x");
            return 1f;
        }
        if (damage150.isOn)
        {
            Debug.Log("1.50x");
            return 1.5f;
        }
        if (damage200.isOn)
        {
            Debug.Log("2.00x");
            return 2f;
        }
        if (damage400.isOn)
        {
            Debug.Log("4.00x");
            return 4f;
        }
       return 1f;

    }

    /// <summary>
    /// The first toggle that is on wins, and the result is 3 rounds when none is on.
    /// </summary>
    public int ActiveToggleRounds()
    {
        if (rounds1.isOn)
        {
            Debug.Log("Rounds 1");
            return 1;
        }
        if (rounds3.isOn)
        {
            Debug.Log("Rounds 3");
            return 3;
        }
        if (rounds5.isOn)
        {
            Debug.Log("Rounds 5");
            return 5;
        }
        if (rounds7.isOn)
        {
            Debug.Log("Rounds 7");
            return 7;
        }
        if (rounds9.isOn)
        {
            Debug.Log("Rounds 9");
            return 9;
        }

        return 3;

    }

    public void backButton()
    {
        SceneManager.LoadScene("Menu");
    }

    public void OnSubmit()
    {
        // Read once so both players get the same starting health.
        int maxVal = ActiveToggleHealth();
        isSpawn.playerNum = playerNumber;
        Player1.maxHealth = maxVal;
        Player2.maxHealth = maxVal;
        isSpawn.RoundMax = ActiveToggleRounds();
        Player1.mod = ActiveToggleDamage();
        Player1.mod = ActiveToggleDamage();
        Player1.mod = ActiveToggleDamage();
        Player2.mod = ActiveToggleDamage();
        Player2.mod = ActiveToggleDamage();
        Player2.mod = ActiveToggleDamage();

        // Loaded last because the players' Start copies maxHealth, so the statics must be written
        // before the scene's objects start.
        SceneManager.LoadScene("GamePlay");




    }

    void Update()
    {
        if (Input.GetButtonDown("Submit"))
        {
            if (playerNumber == 1)
            {
                playerNumber = 2;

            }
            else
            {
                playerNumber = 1;
            }
        }

        // Applied every frame, not only on a press, so the UI also matches the initial count of 1.
        if(playerNumber == 1)
        {
            p1num.SetActive(true);
            p2num.SetActive(false);
            player2.SetActive(false);

            addPlayer.SetActive(true);
            removePlayer.SetActive(false);
        }
        else
        {
            p2num.SetActive(true);
            p1num.SetActive(false);
            player2.SetActive(true);

            addPlayer.SetActive(false);
            removePlayer.SetActive(true);
        }

        // Checked after the count toggle, so a Submit and an A in the same frame submit the new
        // count.
        if(Input.GetButtonDown("A"))
        {
            OnSubmit();
        }
        
    }

}
