/*
 * Runs a timed two-team match. A countdown ticks down each frame, goals arrive through AddScore,
 * and when time runs out the team with more goals gets its win panel, or the tie panel is shown.
 * Each goal puts the ball and both players back at fixed start positions. The three end-screen
 * buttons all load the main menu scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
    private int scoreRedTeam = 0, scoreBlueTeam = 0;
    /// <summary>
    /// Match length in seconds; 60 shows as 01:00 on the clock.
    /// </summary>
    private float timer = 60f;
    private bool isGameRunning = true;

    public TextMeshProUGUI scoreRedTeamText, scoreBlueTeamText, timerText;
    public BoxCollider2D goalLineRed, goalLineBlue;
    public CircleCollider2D ball;

    [SerializeField] private GameObject playerBlue;
    [SerializeField] private GameObject playerRed;

    [SerializeField] private GameObject blueWinUI;
    [SerializeField] private GameObject redWinUI;
    [SerializeField] private GameObject tieUI;

    [SerializeField] private Button homeButtonBlue;
    [SerializeField] private Button homeButtonRed;
    [SerializeField] private Button homeButtonTie;

    private void Start()
    {
        UpdateScoreUI();
        UpdateTimerUI();

        homeButtonBlue.onClick.AddListener(() => {
            SceneManager.LoadScene("MainMenu"); 
        });

        homeButtonRed.onClick.AddListener(() => {
            SceneManager.LoadScene("MainMenu"); 
        });

        homeButtonTie.onClick.AddListener(() => {
            SceneManager.LoadScene("MainMenu"); 
        });
    }

    private void Update()
    {
        // EndGame clears this flag, which stops the countdown so the end panels are activated only
        // once.
        if (isGameRunning)
        {
            timer -= Time.deltaTime;
            UpdateTimerUI();

            if (timer <= 0)
            {
                EndGame();
            }
        }
    }

    private void UpdateScoreUI()
    {
        scoreRedTeamText.text = $"{scoreRedTeam}";
        scoreBlueTeamText.text = $"{scoreBlueTeam}";
    }

    private void UpdateTimerUI()
    {
        int minutes = Mathf.FloorToInt(timer / 60);
        // Partial seconds are floored: timer 59.7 gives 0 minutes and 59 seconds, shown as 00:59.
        int seconds = Mathf.FloorToInt(timer % 60);
        timerText.text = $"{minutes:00}:{seconds:00}";
    }

    private void ResetBall()
    {
        ball.transform.position = Vector3.zero;
        playerBlue.transform.position = new Vector3(3, 0, 0);
        playerRed.transform.position = new Vector3(-3, 0, 0);

        Rigidbody2D ballRb = ball.GetComponent<Rigidbody2D>();
        if (ballRb != null)
        {
            ballRb.velocity = Vector2.zero;
            ballRb.angularVelocity = 0f;
        }
    }

    /// <summary>
    /// A team string other than "Red" or "Blue" adds no point but still refreshes the score text
    /// and resets positions.
    /// </summary>
    public void AddScore(string team)
    {
        if (team == "Red")
        {
            scoreRedTeam++;
        }
        else if (team == "Blue")
        {
            scoreBlueTeam++;
        }

        UpdateScoreUI();
        ResetBall();
    }

    private void EndGame()
    {
        isGameRunning = false;
        // Drops the overshoot from the last frame's subtraction so the clock reads 00:00 instead
        // of a negative value.
        timer = 0;
        UpdateTimerUI();

        if (scoreRedTeam > scoreBlueTeam)
        {
            Debug.Log("Red Team Wins!");
            redWinUI.SetActive(true);
        }
        else if (scoreBlueTeam > scoreRedTeam)            
        {
            Debug.Log("Blue Team Wins!");
            blueWinUI.SetActive(true);
        }
        else
        {
            // Equal scores, including 0-0, end here.
            tieUI.SetActive(true);
            Debug.Log("It's a Tie!");
        }
    }
}
