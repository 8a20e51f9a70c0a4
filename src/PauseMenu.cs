/*
 * Cancel toggles the static isPaused, and every frame Update applies it: time scale 0 and the
 * pause object shown while paused, 1 and hidden otherwise. MouseMove2D and Weapon2 read isPaused
 * to ignore input, and exit unpauses before loading Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pause;

    public static bool isPaused = false;

    void Update()
    {
        // Checked before Cancel, so A leaves only when the game was already paused at the start of
        // the frame.
        if(isPaused == true && Input.GetButtonDown("A"))
        {
            exit();
        }

        if (Input.GetButtonDown("Cancel"))
        {
            isPaused = !isPaused;
        }

        if(isPaused)
        {
            ActivateMenu();
        }
        else
        {
            DeactivateMenu();
        }


    }

    void ActivateMenu()
    {
        Time.timeScale = 0;
        pause.SetActive(isPaused);
        
    }

    public void DeactivateMenu()
    {
        Time.timeScale = 1;
        pause.SetActive(isPaused);

    }

    public void exit()
    {
        Time.timeScale = 1;
        isPaused = false;
        pause.SetActive(isPaused);
        SceneManager.LoadScene("Menu");
    }
}
