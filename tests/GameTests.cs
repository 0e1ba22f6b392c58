/*
 * Drives the example end to end through Start and Run and checks the printed scene lines. It
 * covers the menu, the camera's letterbox rect, timing out to a tie, player movement and scoring.
 */
using System.Linq;
using Xunit;

// One class: the tests share the engine's running scene, so they run one at a time.
public class GameTests
{
    // Starts the example on a 1920 x 1080 screen, runs the commands and returns the last scene line.
    static string Play(params string[] commands) =>
        commands.Aggregate(Example.Start([]), (_, command) => Example.Run(command));

    [Fact]
    public void PlayOpensGamePlay() =>
        Assert.Contains("GamePlay | 0.000 0.000 1.000 1.000 | ScoreRed 0 | ScoreBlue 0 | Timer 01:00 |", Play("click PlayButton"));

    [Fact]
    public void AfterSixtySecondsOnlyTieShows() =>
        Assert.Matches(@"Timer 00:00 .* \(-3.00, 0.00\) \| \[Tie]$", Play("click PlayButton", "wait 60"));

    [Fact]
    public void TieHomeButtonLoadsMainMenu() =>
        Assert.StartsWith("MainMenu |", Play("click PlayButton", "wait 60", "click Tie"));

    /// <summary>
    /// A 16:9 view: 1024 / (16/9) = 576 of 768 rows gives height 0.75 at y 0.125, and 1080 × 16/9 =
    /// 1920 of 2520 columns gives width 0.762 at x 0.119.
    /// </summary>
    [Theory]
    [InlineData("1024", "768", "0.000 0.125 1.000 0.750")]
    [InlineData("2520", "1080", "0.119 0.000 0.762 1.000")]
    public void CameraLetterboxes(string width, string height, string rect) =>
        Assert.Equal($"MainMenu | {rect} | [PlayButton]", Example.Start([width, height]));

    /// <summary>
    /// Speed 5 on a normalized diagonal gives 5 / √2 ≈ 3.54 a second on each axis, taking
    /// PlayerBlue from (3, 0) to (6.54, 3.54); the P2 axes stay 0.
    /// </summary>
    [Fact]
    public void AxesMovePlayerBlueDiagonallyAtSpeedFive() =>
        Assert.Contains("PlayerBlue (6.54, 3.54) | PlayerRed (-3.00, 0.00)", Play("click PlayButton", "axis Horizontal 1", "axis Vertical 1", "wait 1"));

    [Fact]
    public void BallInRedGoalScoresForBlueAndResets()
    {
        // PlayerBlue is nudged first, so finding it back at (3.00, 0.00) shows that the goal reset
        // the players too.
        Assert.Contains("ScoreBlue 1 | Timer 00:59 | Ball (0.00, 0.00) | PlayerBlue (3.00, 0.00) | PlayerRed (-3.00, 0.00)",
            Play("click PlayButton", "axis Vertical 1", "wait 0.1", "move Ball -8.6 0", "wait 0.02"));
        Assert.EndsWith("| [BlueWin]", Example.Run("wait 60"));
    }

    [Fact]
    public void PlayerInGoalScoresNothingAndBallInBlueGoalScoresForRed()
    {
        Assert.Contains("ScoreRed 0 | ScoreBlue 0", Play("click PlayButton", "move PlayerRed 8.6 0", "wait 0.1"));
        Example.Run("move Ball 8.6 0");
        Assert.Matches(@"ScoreRed 1 \| ScoreBlue 0 .* \[RedWin]$", Example.Run("wait 60"));
    }
}
