/*
 * Runs the shot loop, score and lives. A miss reported by Ball adds a small random number of
 * views, a post hit adds a fixed award, and a crossbar hit adds more and starts camera replays
 * with comments. Each path ends in ResetShot, scheduled through Invoke by method name. ResetShot
 * either shows the Ready button or, with no shots left, ends the game by total views. isReplayMode
 * stops further hits from scoring until ResetShot clears it.
 */
using System.Collections;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    [SerializeField] private Animator camAnim;
    [SerializeField] private GameObject readyButton;

    [SerializeField] private TextMeshProUGUI scoreText;
    [SerializeField] private GameObject commentPanel;

    private int lives;
    [SerializeField] private TextMeshProUGUI livesText;
    [SerializeField] private GameObject gameOverPanel;
    [SerializeField] private GameObject gameWonPanel;

    private int score;

    [HideInInspector] public int musicIndex;
    [HideInInspector] public bool isReplayMode;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        isReplayMode = false;
        score = 0;
        lives = 10;
        livesText.SetText("Shots: " + lives);
        scoreText.color = Color.red;
        scoreText.SetText("Views: 0");
    }

    private void UpdateScore(int scoreToAdd)
    {
        // The stored score jumps at once, so the end check in ResetShot does not wait for the
        // counter animation.
        StartCoroutine(ScoreAnimation(score, score + scoreToAdd));
        score += scoreToAdd;
    }

    private void UpdateScoreText(int scoreTemp)
    {
        // Below 5,000,000 the text is red, below 10,000,000 yellow, otherwise green. The en-US N0
        // format prints 1234567 as 1,234,567.
        if (scoreTemp < Constants.MID_SCORE)
        {
            scoreText.color = Color.red;
        }
        else if (scoreTemp < Constants.HIGH_SCORE)
        {
            scoreText.color = Color.yellow;
        }
        else
        {
            scoreText.color = Color.green;
        }
        scoreText.SetText("Views: " + scoreTemp.ToString("N0", CultureInfo.CreateSpecificCulture("en-US")));
    }

    private IEnumerator ScoreAnimation(int scoreTemp, int newScore)
    {
        while (scoreTemp < newScore)
        {
            // Counts up about 200,000 views per second, so a 500,000 post award takes roughly 2.5
            // seconds to show. The last step is clamped to the target.
            scoreTemp += (int)(200000 * Time.deltaTime);
            if (scoreTemp > newScore)
            {
                scoreTemp = newScore;
            }
            UpdateScoreText(scoreTemp);
            yield return null;
        }
    }

    public void CheckFailShot()
    {
        PlayBadSound();
        int scoreTemp = Random.Range(0, 200000);
        UpdateScore(scoreTemp);
        Invoke("ResetShot", 2f);
    }

    private void PlayBadSound()
    {
        // The integer overload excludes the upper bound, so 0, 1 and 2 each come up one time in
        // three.
        int soundIdx = Random.Range(0, 3);
        if (soundIdx == 0)
        {
            AudioManager.Instance.Play(Constants.BOO_SOUND);
        }
        else if (soundIdx == 1)
        {
            AudioManager.Instance.Play(Constants.FART_SOUND);
        }
        else
        {
            AudioManager.Instance.Play(Constants.CRICKET_SOUND);
        }
    }

    public void HitPost()
    {
        // Any later contact during the same shot or its replays is ignored, including the reshot
        // ball striking the post again.
        if (isReplayMode)
        {
            return;
        }
        isReplayMode = true;
        AudioManager.Instance.Play(Constants.POST_SOUND);
        UpdateScore(Constants.POST_HIT_SCORE);
        AudioManager.Instance.Play(Constants.CLAP_SOUND);
        Invoke("ResetShot", 2f);
    }

    public void HitCrossbar()
    {
        if (isReplayMode)
        {
            return;
        }
        isReplayMode = true;
        AudioManager.Instance.Play(Constants.POST_SOUND);
        UpdateScore(Constants.BAR_HIT_SCORE);
        // The prefix plus the track number chosen by ReadyButton, such as Drop4, keeps the drop
        // matching the light and build music.
        string dropMusic = Constants.DROP_SOUND + Instance.musicIndex;
        AudioManager.Instance.PlayMusic(dropMusic);
        camAnim.Play(Constants.CAMERA_SHAKE_ANIM);
        // The shake plays now. After 2 s comes a replay with comments, after 5 s more a replay
        // from the crossbar camera, and 5 s later ResetShot.
        Invoke("PlaySecondCameraAnim", 2f);
    }

    private void PlaySecondCameraAnim()
    {
        commentPanel.SetActive(true);
        Comments.Instance.ShowComments();
        Ball.Instance.BallReset();
        Ball.Instance.Reshoot();
        camAnim.Play(Constants.SECOND_CAMERA_ANIM);
        Invoke("PlayCrossbarCameraAnim", 5f); 
    }

    private void PlayCrossbarCameraAnim()
    {
        Ball.Instance.BallReset();
        Ball.Instance.Reshoot();
        camAnim.Play(Constants.CROSSBAR_CAMERA_ANIM);
        Invoke("ResetShot", 5f);
    }

    private void ResetShot()
    {
        isReplayMode = false;
        if (commentPanel.activeInHierarchy)
        {
            Comments.Instance.HideComments();
            commentPanel.SetActive(false);
        }
        Ball.Instance.BallReset();
        Character.Instance.ResetCharacter();
        camAnim.Play(Constants.EMPTY_ANIM);
        // UpdateLives spends a life at each kick, so 0 here means the shot that just finished was
        // the last. The game is won at 10,000,000 views or more.
        if (lives > 0)
        {
            readyButton.SetActive(true);
        }
        else
        {
            AudioManager.Instance.StopMusic();
            if (score < Constants.HIGH_SCORE)
            {
                GameOver();
            }
            else
            {
                GameWon();
            }
        }
    }

    public void UpdateLives()
    {
        lives--;
        livesText.SetText("Shots: " + lives);
    }

    private void GameOver()
    {
        gameOverPanel.SetActive(true);
        AudioManager.Instance.Play(Constants.SAD_SOUND);
    }

    private void GameWon()
    {
        gameWonPanel.SetActive(true);
        AudioManager.Instance.Play(Constants.HAPPY_SOUND);
    }

    public void ReplayGame()
    {
        SceneManager.LoadScene(Constants.GAME_SCENE);
    }

    public void LoadMenu()
    {
        SceneManager.LoadScene(Constants.MENU_SCENE);
    }
}
