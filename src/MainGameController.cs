using UnityEngine;
using System;
using DarkTonic.MasterAudio;

public class MainGameController : StateGovernor, IStateGovernor
{
    public GameObject backgroundContainer, obstacleContainer;
    public GameObject infinityBackgorundPrefab, obsctaclePrefab, bgControllerPrefab;
    public UILabel pointsLabel, readyLabel, gameOverLabel, bestScoreLabel;
    public GameObject restartButton;

    public float bgSize, gameSpeed = 5f, readyTime = 1f, minObstacleSpawnTime = 0.5f, maxObstacleSpawnTime = 1.5f;

    public int points;

    bool gameStarted = false;

    public static MainGameController instance;

    float obstacleSpawnTimer, obstacleSize, obstacleSpawnTime, distanceTraveled;
    public float waitTime = 0, totalObstacleSize = 0;
    int iterations = 0;

    GameObject adMob;
    int totalScenery,totalObstacles;
    void Awake(){

        // Only the first controller is kept; later ones leave it unchanged.
        if(instance == null)
        {
            instance = this;
        }
    
    }
    // Use this for initialization
    void Start()
    {
        GameObject backgroundController = GameObject.Find("BackgroundController");
        if (backgroundController == null)
        {
            GameObject newBackgroundController = Instantiate(bgControllerPrefab) as GameObject;
            // Named so that the Find above matches it.
            newBackgroundController.name = "BackgroundController";
        }
        // Runs after the creation above, so a controller always exists first.
        Singleton<BackgroundController>.GetInstance().ChangeBackgrounds(); 

        bgSize = infinityBackgorundPrefab.GetComponent<BoxCollider2D>().size.x;
        obstacleSize = obsctaclePrefab.transform.FindChild("Block").GetComponent<BoxCollider2D>().size.x;
        obstacleSpawnTime = GetSpawnTime();
        Singleton<ButtonController>.GetInstance().onButtonPress += name => { if (name == restartButton.name) Restart(); };


    }


    public override void OnRunningState()
    {
        // Counted every frame, since the cap check relies on the live number of obstacles.
        totalObstacles = GameObject.FindGameObjectsWithTag("Obstacles").Length;
        // if time to readyTime isn't in start sequence (the readyLabel) and the game hasn't started
        if (Time.timeSinceLevelLoad > readyTime && !gameStarted)
        {

            StartGame();

            
             //if time is up to readyTime (in start sequence)
        }else if (Time.timeSinceLevelLoad < readyTime)
        {

                if (Input.touchCount > 0 || Input.GetMouseButton(0))
                {

                    //if user taps the screen, player moves down instead of falling, enables the gravity and makes the jump so that the
                    //default first move is a jump
                    if (!gameStarted)
                    {
                        StartGame();
                        Singleton<PlayerController>.GetInstance().Jump();
                    }
                     
                }

          
      
        }

        // Update the obstacle and scenery spawn timers
       distanceTraveled += gameSpeed * Time.deltaTime;
       obstacleSpawnTimer += Time.deltaTime;

       // A tile is added each time the distance reaches another two thirds of bgSize and placed a
       // third of bgSize further along: with bgSize 30, checks fall at 0, 20, 40 and tiles land at
       // x 10, 20, 30.
       if (distanceTraveled >= (iterations * bgSize / 1.5f))
       {
           iterations++;
           Vector3 bgSpawnPosition = new Vector3(iterations * bgSize / 3, 0, 0);
           GameObject background = Instantiate(infinityBackgorundPrefab, transform.position, Quaternion.identity) as GameObject;
           background.transform.position = bgSpawnPosition;
           background.transform.parent = backgroundContainer.transform;
      
       }

        // Spawns the next obstacle once the time has been elapsed
       if (obstacleSpawnTimer >= obstacleSpawnTime && iterations > 1 && totalObstacles < 7)
        {
         
           // Reached only after two tiles exist and with fewer than seven tagged obstacles. The
           // next x grows by obstacleSize plus a fifth of the interval, minus half the distance
           // waited at the cap: size 1, interval 1, wait 0 gives +1.2.
           totalObstacleSize +=( obstacleSize + (obstacleSpawnTime * 0.2f)) - (waitTime*0.5f);

           Vector3 obstacleSpawnPosition = new Vector3(totalObstacleSize, obstacleContainer.transform.position.y + (UnityEngine.Random.insideUnitSphere.y * 0.5f), 0);
           GameObject obstacle = Instantiate(obsctaclePrefab, transform.position, Quaternion.identity) as GameObject;
           obstacle.transform.position = obstacleSpawnPosition;
           obstacle.transform.parent = obstacleContainer.transform;
         
           obstacleSpawnTimer = 0;
           obstacleSpawnTime = GetSpawnTime();
           // Cleared so an earlier wait does not shorten later gaps.
           waitTime = 0;
        
       }else if (totalObstacles == 7)
        {
            // Distance is stored only while exactly seven obstacles exist, so the next gap shrinks
            // by half of it.
            waitTime += gameSpeed * Time.deltaTime;
          
        }

        // Update the obstacle and scenery moving animation
        backgroundContainer.transform.Translate(Vector3.left * (gameSpeed * Time.deltaTime));

        pointsLabel.text = points.ToString();
    }

    void StartGame()
    {
        //enable the gravity into the player (through motion)
        Singleton<PlayerController>.GetInstance().EnableGravity();
        readyLabel.gameObject.SetActive(false);
        pointsLabel.gameObject.SetActive(true);
        gameStarted = true;
    }

    public override void OnPausedState()
    {

    }

    public override void OnMenuState()
    {

    }

    public override void OnEndedState()
    {
        Singleton<ParallaxTextures>.GetInstance().canParallax = false;
        pointsLabel.gameObject.SetActive(false);
        restartButton.SetActive(true);
        AdvertisementHandler.ShowAds();
        gameOverLabel.gameObject.SetActive(true);
        // Update the highscore if its less than the current points.  Simple as that
        if (PlayerPrefs.GetInt("best", 0) < points)
        {
            PlayerPrefs.SetInt("best", points);
        }

        // Read back after saving so the best shown already includes this round.
        bestScoreLabel.text = String.Format("Score:{0}\nBest:{1}", points.ToString(), PlayerPrefs.GetInt("best", 0));

        bestScoreLabel.gameObject.SetActive(true);

    }

    public override void OnWinState()
    {

    }

    public void Restart()
    {
        Singleton<BackgroundController>.GetInstance().currentBackgroundIndex += 1;
        Application.LoadLevel(Application.loadedLevelName);
    }
    // Add points to the player and play the point sound.
    public void AddPoints()
    {
        points++;
        MasterAudio.PlaySound("point");
    }

    internal float GetSpawnTime()
    {
        // Float Range includes both ends, so with the defaults the interval lies from 0.5 to 1.5
        // seconds.
        return UnityEngine.Random.Range(minObstacleSpawnTime, maxObstacleSpawnTime);
    }



}
