using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and runs typed lines through it, as the program does.
/// </summary>
public abstract class Host
{
    protected StringWriter output = new StringWriter();

    protected Host()
    {
        Program.Register();
        SceneManager.scenes["Empty"] = () => { };
        Time.timeScale = 1f;
        PauseMenu.isPaused = false;
        Application.quitRequested = false;
        isSpawn.round = 0;
        Input.axes.Clear();
        System.Console.SetOut(output);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrame();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Step(line);
        }
    }

    /// <summary>
    /// A match started from the lobby with these lines typed there.
    /// </summary>
    protected static void Play(params string[] lobbyLines)
    {
        Load("GameLobby");
        Run(lobbyLines);
        Run("A", "wait 30");
    }
}
