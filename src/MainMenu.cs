/*
 * Each public method either loads one named scene or quits the application, and nothing is stored,
 * so they can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("GamePlay");
    }

    public void QuitGame()
    {
        // Quit does nothing inside the editor, so the log shows that the call happened.
        Debug.Log("QUIT!");
        Application.Quit();
    }

    public void GotoMainMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void GotoCredit()
    {
        SceneManager.LoadScene("Credit");
    }

    public void GotoLobby()
    {
        SceneManager.LoadScene("GameLobby");
    }

    public void GotoControl()
    {
        SceneManager.LoadScene("ControlInstruction");
    }




}
