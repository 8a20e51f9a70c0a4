/*
 * Drives the whole game through Host: each test loads a scene or starts a match from the lobby,
 * types input lines such as "Horizontal=1", "wait 10" or "click Menu.PlayGame", and then checks
 * the game's static state (players, guns, round counter, damage modifiers), the active scene and
 * the printed sound lines. The Host constructor resets shared statics and captures console output
 * before each test. Tests run one at a time because they share that state.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Shot = Slicer2D.Shot;

public class GameTests : Host
{
    /// <summary>
    /// Counts the shots alive at that moment, so a shot that has hit something or left the play
    /// area no longer counts.
    /// </summary>
    static int Shots => Object.FindObjectsOfType<Shot>().Length;
    static Vector3 P1 => Program.player1.transform.position;

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuitAsksToQuit()
    {
        // Each tuple gives the scene to start in, the button clicked there and the scene expected
        // afterwards.
        foreach ((string from, string button, string scene) in new[] { ("Menu", "GotoLobby", "GameLobby"), ("Menu", "GotoCredit", "Credit"), ("Menu", "GotoControl", "ControlInstruction"), ("Credit", "GotoMainMenu", "Menu"), ("Menu", "PlayGame", "GamePlay") })
        {
            Load(from);
            Run("click Menu." + button);
            Assert.Equal(scene, Scene);
        }
        // A separate process has none of the statics set by earlier tests, so this checks the
        // match defaults reached straight from the menu. Closing standard input ends what the
        // process reads.
        Process fresh = Process.Start(new ProcessStartInfo("dotnet", "Example.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
        fresh.StandardInput.Write("click Menu.PlayGame\n\n");
        fresh.StandardInput.Close();
        Assert.Contains("Player1 HP 200 bar 200", fresh.StandardOutput.ReadToEnd());
        Load("Menu");
        Run("click Menu.QuitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LobbyTogglesSetTheMatchAndFallBackWhenNoneIsOn()
    {
        // With health3 and health4 both on, the asserted health is 300 for both players and for
        // the bar. damage50 gives both players a 0.5 modifier, and rounds5 gives five rounds.
        Play("toggle health3", "toggle health4", "toggle damage50", "toggle rounds5");
        Assert.Equal((300, 300, 300), (Player2.maxHealth, Program.player1.P1HP, (int)Program.player1.hpbar.slider.value));
        Assert.Equal((0.5f, 0.5f, 5), (Player1.mod, Player2.mod, isSpawn.RoundMax));
        Load("GameLobby");
        // Submitting with no toggle on falls back to 200 health, a modifier of 1 and three rounds.
        Run("click Lobby.OnSubmit", "");
        Assert.Equal((200, 1f, 1f, 3), (Player1.maxHealth, Player1.mod, Player2.mod, isSpawn.RoundMax));
    }

    [Fact]
    public void SubmitFlipsThePlayersAndBackGoesToMenu()
    {
        Load("GameLobby");
        Lobby lobby = Program.lobby;
        // Submit flips the player count between 1 and 2. The status text after its first " | "
        // field lists the lobby objects now shown.
        Run("Submit");
        Assert.Equal(2, lobby.playerNumber);
        Assert.Equal("players 2 | shown: p2num player2 removePlayer", Program.Status().Split(" | ", 2)[1]);
        Run("Submit");
        Assert.Equal("players 1 | shown: p1num addPlayer", Program.Status().Split(" | ", 2)[1]);
        Run("click Lobby.backButton");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void PlayerOneRunsAndJumpsOnlyFromTheGround()
    {
        Play();
        Vector3 start = P1;
        // Ten frames with the axis held should carry player one about 1.5 units.
        Run("Horizontal=1", "wait 10", "Horizontal=0");
        Assert.InRange(P1.x - start.x, 1.2f, 1.8f);
        Run("Jump", "wait 10");
        Assert.True(P1.y > start.y + 0.5f);
        // A Jump pressed while still in the air, followed by one step, must leave the upward
        // velocity below 4.
        Run("Jump", "");
        Assert.True(Program.player1.GetComponent<Rigidbody2D>().velocity.y < 4f);
    }

    [Fact]
    public void PlayerTwoRunsAndWaitsOutItsJumpCooldown()
    {
        // Submit first, so the match has a second player.
        Play("Submit");
        Transform p2 = Program.player2.transform;
        Run("P2H=-1", "wait 10");
        Assert.InRange(p2.position.x, 3.2f, 3.8f);
        // While moving, the Animator's Speed parameter is set to exactly 40.
        Assert.Equal(40f, p2.GetComponent<Animator>().GetFloat("Speed"));
        Run("P2H=0");
        Run("P2J", "wait 10");
        Assert.True(p2.position.y > 0.5f);
        // A jump is refused 55 waited frames after the first one, then taken 8 frames later, so
        // the cooldown ends between the two.
        Run("wait 45", "P2J", "wait 3");
        Assert.True(p2.position.y < 0.1f);
        Run("wait 5", "P2J", "wait 3");
        Assert.True(p2.position.y > 0.1f);
    }

    [Fact]
    public void GunAimsAtTheMouseButNotWhilePaused()
    {
        Play();
        Transform gun = Program.gun1.transform;
        Run("mouse=-5,20");
        // gun.right is the aim direction: near 1 in y points up, near -1 in x points left, and the
        // left flag is set on the gun's MouseMove2D.
        Assert.True(gun.right.y > 0.99f);
        Run("mouse=-20,0");
        Assert.True(gun.right.x < -0.99f && gun.GetComponent<MouseMove2D>().left);
        // While paused, a new mouse position must leave the aim where it was.
        Run("Cancel", "mouse=10,0");
        Assert.True(gun.right.x < -0.99f);
    }

    [Fact]
    public void Weapon2FiresSwitchesAndSpendsAmmo()
    {
        Play();
        Weapon2 gun = Program.gun1;
        Run("mouse=-5,20", "P1F");
        Assert.Equal(1, Shots);
        // A second press straight away adds no shot.
        Run("P1F");
        Assert.Equal(1, Shots);
        Run("click Player1Gun.WeaponSwitch 2", "wait 25");
        Assert.Equal("10", gun.ammoText.text.text);
        Run("P1F");
        // One press of weapon 2 adds five shots to the one still alive, and the ammo shown drops
        // from 10 to 9.
        Assert.Equal((6, "9"), (Shots, gun.ammoText.text.text));
        Run("click Player1Gun.WeaponSwitch 3", "wait 60", "P1F", "wait 10");
        Assert.Equal("27", gun.ammoText.text.text);
        Run("wait 50", "click Player1Gun.WeaponSwitch 1");
        Assert.Equal("3", gun.ammoText.text.text);
        // Weapon 1 shows 3 ammo. Three shots spaced 150 frames apart switch the gun back to weapon
        // number 0.
        Run("P1F", "wait 150", "P1F", "wait 150", "P1F");
        Assert.Equal(0, gun.weaponNum);
        Run("wait 150");
        Assert.Equal("0", gun.ammoText.text.text);
        // Expected sounds in order: the first shot, the weapon 2 shot, three pistol sounds from
        // the single weapon 3 press, and the three weapon 1 shots.
        Assert.Equal(new[] { "Pistol1", "Shotgun", "Pistol1", "Pistol1", "Pistol1", "Missle1", "Missle1", "Missle1" }, output.ToString().Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7).Trim()));
    }

    [Fact]
    public void WeaponFiresEachPressAndWeapon1WaitsOutItsCooldown()
    {
        Play();
        Weapon2 gun = Program.gun1;
        // Replaces Weapon2 with a plain Weapon on the same object, copying its fire point and
        // bullet prefab.
        Weapon weapon = gun.gameObject.AddComponent<Weapon>();
        weapon.firePoint = gun.firePoint;
        weapon.bulletPrefab = gun.bulletPrefab;
        Object.Destroy(gun);
        Run("mouse=-5,20", "", "P1F", "P1F");
        // The plain Weapon fires on every press: two presses give two shots.
        Assert.Equal(2, Shots);
        Weapon1 weapon1 = gun.gameObject.AddComponent<Weapon1>();
        weapon1.firePoint = gun.firePoint;
        weapon1.bulletPrefab = gun.bulletPrefab;
        Object.Destroy(weapon);
        // The count covers the whole test's output. Two Pistol1 sounds fit one shot for the pair
        // of quick Weapon1 presses and one more after the 98-frame wait.
        Run("P1F", "P1F", "wait 98", "P1F");
        Assert.Equal(2, output.ToString().Split("sound: Pistol1").Length - 1);
    }

    [Fact]
    public void ShotHurtsThePlayerItReachesAndIsGone()
    {
        Play("Submit", "toggle damage150");
        Run("P2F", "wait 30");
        // Under damage150, one hit from player two takes player one from 200 to 190. The bar
        // follows, and the shot is gone.
        Assert.Equal((190, 190f, 0), (Program.player1.P1HP, Program.player1.hpbar.slider.value, Shots));
    }

    [Fact]
    public void ShotBitesTheGroundSplitsTheLedgeAndLeavesThePlayArea()
    {
        Play();
        Slicer2D.Slicer2D[] ground = Object.FindObjectsOfType<Slicer2D.Slicer2D>();
        // Area is taken over the pieces present before firing, so the second reading shows how
        // much ground the shot bit away.
        double area = Program.Area(ground);
        Run("mouse=-12,-1", "P1F", "wait 30");
        Assert.Equal(2, Object.FindObjectsOfType<Slicer2D.Slicer2D>().Length);
        Assert.InRange(area - Program.Area(ground), 0.05, 0.3);
        Run("mouse=6,3.1", "P1F", "wait 30");
        Assert.Equal(3, Object.FindObjectsOfType<Slicer2D.Slicer2D>().Length);
        // A shot aimed upwards is still alive after 30 frames and gone 40 frames later.
        Run("mouse=-5,20", "P1F", "wait 30");
        Assert.Equal(1, Shots);
        Run("wait 40");
        Assert.Equal(0, Shots);
    }

    [Fact]
    public void DeathsEndRoundsAndTheLastGoesToMenu()
    {
        // With health1 and damage400, player two holds fire until player one has died once.
        Play("Submit", "toggle health1", "toggle damage400");
        Run("P2F=1", "wait 60");
        Assert.Equal((44, 44f), (Program.player1.P1HP, Program.player1.hpbar.slider.value));
        Run("wait 60", "P2F=0");
        // After the first death the round counter is 1, the scene stays on GamePlay, and player
        // one is back at 100 health.
        Assert.Equal(("GamePlay", 1, 100), (Scene, isSpawn.round, Program.player1.P1HP));
        // Moving a player far off the ground also counts as a death. The third death of the
        // default three rounds returns to the menu and resets the round counter.
        Program.player2.transform.position = new Vector3(5f, -30f, 0f);
        Run("", "");
        Assert.Equal(2, isSpawn.round);
        Program.player1.transform.position = new Vector3(40f, 0f, 0f);
        Run("", "");
        Assert.Equal(("Menu", 0), (Scene, isSpawn.round));
        Play();
        // A match started afresh without Submit leaves player two inactive.
        Assert.False(Program.player2.gameObject.activeInHierarchy);
    }

    [Fact]
    public void CancelPausesAndResumesAndAWhilePausedGoesToMenu()
    {
        Play();
        Run("Cancel");
        Assert.Equal((0f, true), (Time.timeScale, Object.FindObjectsOfType<PauseMenu>()[0].pause.activeSelf));
        Run("Cancel");
        Assert.Equal((1f, false), (Time.timeScale, PauseMenu.isPaused));
        // While paused, A goes to the menu and restores the time scale and the pause flag.
        Run("Cancel", "A");
        Assert.Equal(("Menu", 1f, false), (Scene, Time.timeScale, PauseMenu.isPaused));
    }
}
