/*
 * Plays whole rounds of the game scene through Program.Run's text commands (tap, hold, press) and
 * checks the camera mover, the player, the spawned containers and the flow after a death. Crash
 * starts a round and holds the finger still, so the climbing camera carries the player into an
 * obstacle; most tests start from that state. On "google" the crash opens the death panel with a
 * video option, while on "amazon" the same crash ends the round at once and stores the best score.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoundTests : FromEmptyScene
{
    static Transform Player { get { return GameObject.Find("Player").transform; } }
    static MoveContainer CameraMover { get { return Camera.main.GetComponent<MoveContainer>(); } }

    // Starts a round and holds the finger in the middle of the screen, frame by frame, until an
    // obstacle ends it.
    static FingerManager Crash(FingerManager game)
    {
        // The tap starts the round, then each hold at the same spot runs one more frame; the
        // 400-frame cap ends the loop if no crash clears isGame.
        Program.Run("tap 240 400");
        for (int frame = 0; frame < 400 && game.isGame; frame++) Program.Run("hold 240 400 1");
        return game;
    }

    [Fact]
    public void ARoundClimbsBuildsObstaclesAndTheFingerLeadsThePlayer()
    {
        // The best score is stored before the scene starts, so the best text shows it on load.
        PlayerPrefs.SetInt("fingerBest", 5);
        FingerManager game = StartGame("google");
        FingerObstacles obstacles = game.GetComponent<FingerObstacles>();
        Assert.Equal("Best 5", game.bestText.text);

        // The first tap hides the tutorial, starts the round, sets the camera speed to 2 and
        // spawns 22 containers.
        Program.Run("tap 240 400");
        Assert.False(game.tuto.activeSelf);
        Assert.True(game.isGame);
        Assert.InRange(CameraMover.speed, 2, 2.01f);
        Assert.Equal(22, Containers().Count);

        // Holding at x 60 for 160 frames raises the camera speed above 2.3, adds one container and
        // leaves the player at about x −2.25, level with the camera; the score text is the
        // camera's height truncated to an int.
        Program.Run("hold 60 400 160");
        Assert.InRange(CameraMover.speed, 2.3f, 2.4f);
        Assert.Equal(((int)Camera.main.transform.position.y).ToString(), game.scoreText.text);
        Assert.InRange(Player.position.x, -2.26f, -2.24f);
        Assert.Equal(Camera.main.transform.position.y, Player.position.y, 3);
        List<GameObject> containers = Containers();
        Assert.Equal(23, containers.Count);
        // The first two containers stay empty; each of the next 20 holds a pattern with the chosen
        // background sprite, an obstacle in a listed colour and an upright face taken from the
        // list.
        Assert.Empty(containers[0].transform.children);
        Assert.Empty(containers[1].transform.children);
        Assert.Contains(obstacles.bg, new[] { obstacles.bgWhite, obstacles.bgBlack });
        foreach (GameObject container in containers.GetRange(2, 20))
        {
            Transform pattern = container.transform.children[0];
            Assert.Same(obstacles.bg, pattern.GetComponent<SpriteRenderer>().sprite);
            Transform obstacle = pattern.children[0], face = obstacle.children[0];
            Assert.Contains(obstacle.GetComponent<SpriteRenderer>().color, obstacles.colorsList);
            Assert.Contains(face.GetComponent<SpriteRenderer>().sprite, obstacles.facesList);
            Assert.Equal(0, face.eulerAngles.z);
        }
    }

    [Fact]
    public void ACrashOpensTheDeathPanelAndKeepsTheCameraSpeed()
    {
        FingerManager game = Crash(StartGame("google"));
        Assert.True(game.deathPanel.activeSelf);
        Assert.False(game.isGame);
        Assert.False(game.monster.activeSelf);
        // The camera mover stands at speed 0 while the panel is open, and both monster head halves
        // share one colour from the obstacle palette.
        Assert.Equal(0, CameraMover.speed);
        Assert.Contains(game.monsterHeadU.color, game.GetComponent<FingerObstacles>().colorsList);
        Assert.Equal(game.monsterHeadU.color, game.monsterHeadD.color);
    }

    [Fact]
    public void ACrashOnAmazonEndsTheRoundAtOnce()
    {
        FingerManager game = Crash(StartGame("amazon"));
        Assert.False(game.deathPanel.activeSelf);
        Assert.True(game.monster.activeSelf);
        // A score of 5 to 8 is saved as the best at once, and the camera is back at y 0.
        Assert.InRange(game.score, 5, 8);
        Assert.Equal(game.score, PlayerPrefs.GetInt("fingerBest"));
        Assert.Equal(0, Camera.main.transform.position.y);
    }

    [Fact]
    public void AFinishedVideoContinuesFromABlankContainerWhereTheCrashWas()
    {
        FingerManager game = Crash(StartGame("google"));
        // The crashed container and the obstacle's height are taken from the obstacle whose
        // collider touches the player, before the round continues.
        Collider2D hit = Engine.objects.Find(go => go.name.EndsWith("Obstacle") && go.GetComponent<Collider2D>().Touches(Player.GetComponent<Collider2D>())).GetComponent<Collider2D>();
        GameObject crashed = hit.transform.root.gameObject;
        float height = hit.transform.position.y;

        // After the video, the crashed container is gone, an empty container stands at the
        // obstacle's height, and the player is recentred at x 0 with the round running again.
        Program.Run("press GameManager callUnityAds");
        Engine.Step();
        Assert.False(game.deathPanel.activeSelf);
        Assert.True(game.isGame);
        Assert.InRange(CameraMover.speed, 2.2f, 2.4f);
        Assert.DoesNotContain(crashed, Containers());
        Assert.Contains(Containers(), c => c.transform.position.y == height && c.transform.children.Count == 0);
        Assert.Equal(0, Player.position.x);
    }

    [Fact]
    public void AFailedVideoLeavesTheDeathPanelOpen()
    {
        Program.Start("google");
        // The ad ID is blanked between Start and the first frame, which makes the video call fail
        // and leaves the panel open.
        GameObject.Find("UnityAds").GetComponent<MyUnityAds>().unityAdsID = "";
        Engine.Step();
        FingerManager game = Crash(GameObject.Find("GameManager").GetComponent<FingerManager>());
        Program.Run("press GameManager callUnityAds");
        Assert.True(Logged("Unity Ads fail callback"));
        Assert.True(game.deathPanel.activeSelf);
        Assert.False(game.isGame);
    }

    [Fact]
    public void RestartEndsTheRoundAndTheReloadedSceneShowsTheBest()
    {
        FingerManager game = Crash(StartGame("google"));
        int score = game.score;
        // Restart saves the score as the best, returns the camera to (0, 0, −10), clears the
        // containers and shows the interstitial; the player cannot move until the reload.
        Program.Run("press GameManager RestartGame");
        Engine.Step();
        Assert.InRange(score, 5, 8);
        Assert.Equal(score, PlayerPrefs.GetInt("fingerBest"));
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.Empty(Containers());
        Assert.True(game.monster.activeSelf);
        Assert.True(Logged("Chartboost: interstitial"));
        Assert.False(Player.GetComponent<MovePlayerFinger>().canMove);

        // Loading thisLevel builds a new GameManager that shows the tutorial again, with the saved
        // score in its best text.
        Program.Run("press Buttons LoadScene thisLevel");
        Engine.Step();
        FingerManager next = GameObject.Find("GameManager").GetComponent<FingerManager>();
        Assert.NotSame(game, next);
        Assert.True(next.tuto.activeSelf);
        Assert.Equal("Best " + score, next.bestText.text);
    }
}
