using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads the lobby's match settings in the gameplay scene and starts the next round when a player
/// that takes part has died.
/// </summary>
public class isSpawn : MonoBehaviour
{
    public static int playerNum;
    public static int RoundMax;

    /// <summary>
    /// Static so that it outlives the scene reload between rounds.
    /// </summary>
    public static int round;

    public GameObject player1;
    public GameObject player2;

    void Start()
    {
        if (playerNum != 2)
        {
            player2.SetActive(false);
        }
    }

    void Update()
    {
        if (player1 == null || (playerNum == 2 && player2 == null))
        {
            round += 1;
            if (round >= RoundMax)
            {
                round = 0;
                SceneManager.LoadScene("Menu");
            }
            else
            {
                SceneManager.LoadScene("GamePlay");
            }
        }
    }
}
