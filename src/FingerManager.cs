/*
 * Runs one play session. Start loads the saved best score, and the first click on the tutorial
 * starts obstacles and sets the camera moving; while isGame holds, the score is the camera height
 * read each frame. A hit calls showDeathPanel, which freezes the camera and remembers its speed
 * and the obstacle. A finished rewarded ad then resumes through continueGame, while RestartGame
 * ends the run through endGame. The player's canMove flag is switched together with isGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FingerManager : MonoBehaviour
{
    public int score;
    public int best;
    public bool isGame;
    public bool isTuto;

    public GameObject monster;
    public GameObject deathPanel;

    Transform player;
    public string store;

    float currentCamSpeed;

    GameObject obsToRemove;

    private void Start()
    {
        store = PlayerPrefs.GetString("appstore");
        print("man: "+store);
        Invoke("playBite", 0.5f);
        best = PlayerPrefs.GetInt("fingerBest");
        bestText.text = "Best " + best;

        // Needs a scene object named "Player"; if Find returns null, reading transform throws.
        player = GameObject.Find("Player").transform;

        GetComponent<AdsCaller>().ShowAppLovin();
    }

    private void Update()
    {
        // The tutorial only counts while it is active, so clicks during play do nothing here.
        if (tuto != null && tuto.activeSelf && Input.GetMouseButtonDown(0))
        {
            tuto.SetActive(false);
            startGame();
            // Player movement waits 0.2 seconds, then canMovePlayer first puts the player at the
            // camera's height.
            Invoke("canMovePlayer", 0.2f);
        }
        if (isGame)
        {
            // The cast truncates, so a camera y of 12.7 gives a score of 12.
            score = (int)Camera.main.transform.position.y;
            scoreText.text = string.Empty + score;
        }
    }

    void canMovePlayer()
    {
        player.position = new Vector3(0,Camera.main.transform.position.y,0);
        player.GetComponent<MovePlayerFinger>().canMove = true;
    }

    public void endGame()
    {
        // A strictly greater score is needed, so a tie keeps the stored best.
        if (score > best)
        {
            best = score;
            PlayerPrefs.SetInt("fingerBest", best);
        }

        Camera.main.GetComponent<MoveContainer>().speed = 0;
        isGame = false;
        monster.SetActive(true);
        // Puts the camera back at the origin, with z kept at -10, for the next run.
        Camera.main.transform.position = new Vector3(0,0,-10);
        playsmash();
        
        Invoke("playBite", 0.5f);
        bestText.gameObject.SetActive(true);

        scoreText.color = Color.white;
        bestText.text = "Best " + best;
        GetComponent<FingerObstacles>().clearObs();

        GetComponent<AdsCaller>().ShowChartBoost();

        player.GetComponent<MovePlayerFinger>().canMove = false;
    }

    public void showDeathPanel(GameObject go)
    {

        deathPanel.SetActive(true);

        // Stored so continueGame can restore the same speed; obsToRemove is also set here, so
        // continueGame depends on this call coming first.
        currentCamSpeed = Camera.main.GetComponent<MoveContainer>().speed;
        Camera.main.GetComponent<MoveContainer>().speed = 0;
        obsToRemove = go;
        isGame = false;
        player.GetComponent<MovePlayerFinger>().canMove = false;
        playsmash();
    }

    public void callUnityAds()
    {
        GetComponent<AudioSource>().PlayOneShot(win, 1);
        GetComponent<AdsCaller>().unityRewards();
    }

    public void continueGame()
    {
        deathPanel.SetActive(false);

        // A fresh container goes at the struck obstacle's height, and that obstacle's root is
        // destroyed unless it is the camera itself.
        GetComponent<FingerObstacles>().createContainer(true, new Vector3(0, obsToRemove.transform.position.y, 0));
        if (!obsToRemove.transform.root.gameObject.name.Contains("Main Camera"))
            Destroy(obsToRemove.transform.root.gameObject);
        Camera.main.GetComponent<MoveContainer>().speed = currentCamSpeed;
        player.position = new Vector3(0, Camera.main.transform.position.y, 0);
        isGame = true;
            player.GetComponent<MovePlayerFinger>().canMove = true;
        GetComponent<AudioSource>().PlayOneShot(win, 1);

    }

    public void RestartGame()
    {
        deathPanel.SetActive(false);

        GetComponent<AudioSource>().PlayOneShot(lose, 1);
        // endGame also plays the smash sound after the lose sound.
        endGame();
    }
    public Color textColor;
    public Text bestText;
    public Text scoreText;
    public GameObject tuto;
    public SpriteRenderer monsterHeadU;
    public SpriteRenderer monsterHeadD;
    public void setMonsterColor(Color color)
    {
        monsterHeadU.color = monsterHeadD.color = color;
    }

    public AudioClip bite,smash,win,lose;

    void playBite()
    {
        GetComponent<AudioSource>().PlayOneShot(bite, 1);
    }
    void playsmash()
    {
        GetComponent<AudioSource>().PlayOneShot(smash, 1);
    }



    public void startGame()
    {
        scoreText.color = textColor;
        GetComponent<FingerObstacles>().startSetup();
        isGame = true;
        // Every run starts at speed 2.
        Camera.main.GetComponent<MoveContainer>().speed = 2;
    }



    //UNITY ADS//
    public void unityAdsFinished()
    {
        Debug.Log("Unity Ads finish callback");
        // Only a finished ad resumes play; the fail and skip callbacks just log, and the death
        // panel stays open.
        continueGame();
    }
    public void unityAdsFailed()
    {
        Debug.Log("Unity Ads fail callback");
    }
    public void unityAdsSkippd()
    {
        Debug.Log("Unity Ads skipped callback");
    }
}
