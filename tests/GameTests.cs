using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Bar timings from the README: direction 0.32, height 0.2, power 20 hit the right post;
    // direction 0, height 0.27, power 30 hit the crossbar; clicking at once misses.
    private static readonly string[] PostShot = { "click Ready", "wait 0.8", "click Go1", "wait 0.38", "click Go2", "wait 0.48", "click Go3" };
    private static readonly string[] CrossbarShot = { "click Ready", "wait 0.48", "click Go1", "wait 0.52", "click Go2", "wait 0.98", "click Go3" };
    private static readonly string[] Miss = { "click Ready", "click Go1", "click Go2", "click Go3" };
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Program.Register();
        SceneManager.LoadScene(Constants.GAME_SCENE);
        Engine.Frame();
    }

    private static string Play(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = Program.Command(command);
        }
        return screen;
    }

    private static int Views(string screen) => int.Parse(Regex.Match(screen, @"Views: ([\d,]+)").Groups[1].Value, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);

    [Fact]
    public void MenuPlaysThemeThenPlayAndQuit()
    {
        SceneManager.LoadScene(Constants.MENU_SCENE);
        Engine.Frame();
        Assert.Contains("Plays Menu", output.ToString());
        Assert.Contains("Scene: Game", Program.Command("click Play"));
        SceneManager.LoadScene(Constants.MENU_SCENE);
        Program.Command("click Quit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void VolumeRescalesPlayingTrackAndIsKept()
    {
        Assert.Contains(" at 0.80", Program.Command("click Ready"));
        Assert.Contains(" at 0.40", Program.Command("volume 0.5"));
        Play("click Go1", "click Go2", "click Go3");
        Assert.Contains(" at 0.40", Program.Screen());
        SceneManager.LoadScene(Constants.GAME_SCENE);
        Engine.Frame();
        Assert.Contains("Volume 0.50", Program.Screen());
        Program.Command("volume 1");
    }

    [Fact]
    public void BarsHandTheirValuesToTheBall()
    {
        Assert.Contains("Set Direction", Program.Command("click Ready"));
        Assert.Contains("Music: Light" + GameManager.Instance.musicIndex, Program.Screen());
        Assert.Contains("Set Height", Play("wait 0.8", "click Go1"));
        Assert.Contains("Set Power", Play("wait 0.38", "click Go2"));
        string screen = Play("wait 0.48", "click Go3");
        Assert.DoesNotContain("Set ", screen);
        Assert.DoesNotContain("Power", screen);
        Assert.Equal(0.32, Ball.Instance.direction, 3);
        Assert.Equal(0.2, Ball.Instance.height, 3);
        Assert.Equal(20, Ball.Instance.power, 3);
    }

    [Fact]
    public void RunUpKicksTheBall()
    {
        string screen = Play(PostShot);
        Assert.Contains("Music: Build" + GameManager.Instance.musicIndex, screen);
        Assert.DoesNotContain("Plays Kick", output.ToString());
        Assert.Contains("Shots: 9", Play("wait 0.3"));
        Assert.Contains("Plays Kick", output.ToString());
        Assert.True(Ball.Instance.transform.position.z > 1);
    }

    [Fact]
    public void MissCountsAFewViewsAndResets()
    {
        Play(Miss);
        Assert.DoesNotMatch("Boo|Fart|Cricket", Play("wait 5"));
        Assert.Matches("Plays (Boo|Fart|Cricket)", Play("wait 0.3") + output);
        Assert.Contains("Buttons: Ready", Play("wait 2"));
        Assert.InRange(Views(Program.Screen()), 0, 199999);
        Assert.Equal(new Vector3(0, 0.11f, 0), Ball.Instance.transform.position);
        Assert.Equal(-3, Character.Instance.transform.position.z);
    }

    [Fact]
    public void PostHitEarnsHalfAMillion()
    {
        Play(PostShot);
        string screen = Play("wait 4");
        Assert.Contains("Plays Post", output.ToString());
        Assert.Contains("Plays Clap", output.ToString());
        Assert.Contains("Views: 500,000 (red)", screen);
        Assert.Contains("Buttons: Ready", screen);
    }

    [Fact]
    public void CrossbarHitShakesThenReplaysWithComments()
    {
        Play(CrossbarShot);
        string screen = Play("wait 1");
        Assert.Contains("Camera: CameraShake", screen);
        Assert.Contains("Music: Drop" + GameManager.Instance.musicIndex, screen);
        screen = Play("wait 2");
        Assert.Contains("Camera: SecondCamera", screen);
        Assert.Contains("<font=", screen);
        Assert.True(Ball.Instance.transform.position.z > 1);
        Assert.Contains("Camera: CrossbarCamera", Play("wait 5"));
        screen = Play("wait 5");
        Assert.Contains("Camera: Empty", screen);
        Assert.DoesNotContain("<font=", screen);
        Assert.Contains("Views: 2,000,000", screen);
    }

    [Fact]
    public void ViewsCountUpAtTwoHundredThousandASecond()
    {
        Play(PostShot);
        int views = Views(Play("wait 1"));
        Assert.Equal(views + 200000, Views(Play("wait 1")));
    }

    [Fact]
    public void TenMissesEndTheGameAndReplayStartsAgain()
    {
        for (int shot = 0; shot < 10; shot++)
        {
            Play(Miss);
            Play("wait 7.5");
        }
        string screen = Program.Screen();
        Assert.Contains("Game Over", screen);
        Assert.Contains("Music: none", screen);
        Assert.Contains("Plays Sad", output.ToString());
        screen = Program.Command("click Replay");
        Assert.Contains("Shots: 10", screen);
        Assert.Contains("Buttons: Ready", screen);
    }

    [Fact]
    public void UnknownSoundWarnsAndPlaysNothing()
    {
        AudioManager.Instance.Play("Whistle");
        AudioManager.Instance.PlayMusic("Anthem");
        Assert.Contains("Sound: Whistle not found", output.ToString());
        Assert.Contains("Music: Anthem not found", output.ToString());
        Assert.DoesNotContain("Plays", output.ToString());
    }

    [Fact]
    public void ViewsTurnYellowAtFiveMillionGreenAndWonAtTen()
    {
        GameManager game = GameManager.Instance;
        game.UpdateLives();
        game.UpdateLives();
        foreach ((bool crossbar, string expected) in new[] { (true, "4,000,000 (red)"), (false, "5,000,000 (yellow)"), (true, "9,000,000 (yellow)"), (false, "10,000,000 (green)") })
        {
            for (int hit = 0; hit < 2; hit++)
            {
                game.UpdateLives();
                if (crossbar)
                {
                    game.HitCrossbar();
                }
                else
                {
                    game.HitPost();
                }
                Engine.Run(12.1f);
            }
            Assert.Contains("Views: " + expected, Program.Screen());
        }
        Assert.Contains("Game Won", Program.Screen());
        Assert.Contains("Plays Happy", output.ToString());
        Assert.Contains("Scene: Menu", Program.Command("click Menu"));
    }

    [Fact]
    public void OneAwardPerShot()
    {
        Play(PostShot);
        Engine.Run(1f);
        GameManager.Instance.HitPost();
        GameManager.Instance.HitCrossbar();
        string screen = Play("wait 6");
        Assert.Contains("Views: 500,000", screen);
        Assert.DoesNotMatch("Drop|Boo|Fart|Cricket", output.ToString());
    }

    [Fact]
    public void CommentsMoveDownOneChildATick()
    {
        GameManager.Instance.HitCrossbar();
        Engine.Run(2f);
        Transform panel = Comments.Instance.transform;
        string Comment(int child) => panel.GetChild(child).GetComponent<TextMeshProUGUI>().text;
        string first = Comment(0);
        Engine.Run(1f);
        string second = Comment(0);
        Assert.Equal(first, Comment(1));
        Engine.Run(1f);
        Assert.Equal(second, Comment(1));
        Assert.Equal(first, Comment(2));
    }
}
