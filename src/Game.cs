/*
 * Runs each round of an endless runner: two ground segments scroll toward the camera and leapfrog
 * each other, and whenever one is recycled its walls and stars are rebuilt at random, based on the
 * current goal count. Player collisions call addGoal, addStar and endGame, which update the score
 * and the difficulty (gap width, speed, trap odds, star odds, light tint) and keep the high score
 * and a play counter in PlayerPrefs. UI buttons call startGame, continueGame, pause, sound, rating
 * and sharing. The state field gates Update and the scoring callbacks, and the rest and won flags
 * tell createWalls and createStars to leave a batch empty.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game : MonoBehaviour
{

    public enum GameState { Menu, Playing, Paused };
    /// <summary>
    /// Only Playing lets Update move the world and lets addGoal, addStar and endGame act.
    /// </summary>
    private GameState state;

    public GameObject player;
    public GameObject ground1;
    public GameObject ground2;

    /// <summary>
    /// walls1 and stars1 are rebuilt when ground1 is recycled in Update, and walls2 and stars2 when
    /// ground2 is.
    /// </summary>
    public GameObject[] walls1;
    public GameObject[] walls2;

    public GameObject[] stars1;
    public GameObject[] stars2;

    public GameObject panelMenu;
    public GameObject subPanelMenu;

    public GameObject panelWon;
    public GameObject panelCounters;
    public GameObject panelInstructions;
    public GameObject panelPause;
    public GameObject panelRate;

    public GameObject buttonPlay;
    public GameObject buttonContinue;
    public GameObject buttonReplay;
    public GameObject buttonSoundOn;
    public GameObject buttonSoundOff;

    public GameObject dirLight;

    public GameObject collisionEffect;
    public GameObject continueEffect;

    /// <summary>
    /// newColors uses one random index for both arrays, so groundColors needs at least as many
    /// entries as wallColors.
    /// </summary>
    public Color[] wallColors;
    public Color[] groundColors;
    
    public Text goalsCounter;
    public Text starsCounter;
    public Text message;
    public Text hiScore;
    public Text moveText;
    public Text continueText;
    public Text pausedText;
    public Text youwinText;
    public Text rateUsText;
    public Text rateNowText;
    public Text rateLaterText;
    public Text rateNeverText;

    public AudioClip goalSound;
    public AudioClip pressSound;
    public AudioClip starSound;
    

    /// <summary>
    /// Ground scroll rate in units per second. addGoal adds 0.1 every 30 goals while speed is below
    /// speed_max, so from 3 it takes 20 steps, about 600 goals, to reach 5.
    /// </summary>
    private float speed;
    private float speed_start = 3f;
    private float speed_max = 5f;
    private int goals;
    /// <summary>
    /// Reaching this count sets won, which hides every wall and star and shows panelWon; getMessage
    /// also uses it for the top rank.
    /// </summary>
    private int goals_won = 999;
    private int stars;
    private int hisc;

    /// <summary>
    /// Time of the last continue; endGame ignores wall hits for one second after it.
    /// </summary>
    private float ts_continue;
    private float ts_start;

    private bool won;
    
    /// <summary>
    /// Counted in memory only, not saved; every deaths_to_ad-th death (3, 6, 9 and so on) requests
    /// an ad.
    /// </summary>
    private int deaths;
    private int deaths_to_ad = 3;
    /// <summary>
    /// Set by addGoal; the next createWalls or createStars call then hides its whole batch, and
    /// both methods clear it when they finish.
    /// </summary>
    private bool rest;
    /// <summary>
    /// Half-width of the wall gap: the left and right wall pieces sit at -aperture and +aperture.
    /// From 6.2 it shrinks by 0.05 per goal while above 5.45, so it stops after about 15 goals; a
    /// rest can add 0.5 back.
    /// </summary>
    private float aperture;
    private float aperture_start = 6.2f;
    private float aperture_min = 5.45f;

    private Texture2D current_texture;
    private int screenshot_num = 1;
    /// <summary>
    /// Star chance: createStars tests Random.Range(0, 100) &lt;= prob_item, so 9 gives 10 outcomes
    /// in 100. addGoal lowers it by one every 100 goals, down to 1.
    /// </summary>
    private int prob_item;

    private int games_played;
    /// <summary>
    /// Countdown of tapAutoplay calls; every valid touch during play resets it to 20.
    /// </summary>
    private int taps_to_autoplay = 20;
    private bool autoplay_enabled;

    private Texture2D textureScreenshot;

    private Color colWalls;
    private Color colWorld;

    /// <summary>
    /// Set when a press lands on the Player collider and cleared whenever the button is not held.
    /// </summary>
    private bool dragging;

    // Use this for initialization
    void Start()
    {
        // Shows the menu panels first; continue and replay stay hidden because no round has ended
        // yet.
        showMenu();

		buttonContinue.SetActive(false);
        buttonReplay.SetActive(false);
        panelPause.SetActive(false);
        panelRate.SetActive(false);
        panelInstructions.SetActive(false);

        continueText.text = Translator._t(Translator.Messages.continue_game);
        pausedText.text = Translator._t(Translator.Messages.paused);
        youwinText.text = Translator._t(Translator.Messages.you_win);
        rateUsText.text = Translator._t(Translator.Messages.rate_us);
        rateNowText.text = Translator._t(Translator.Messages.rate_yes);
        rateLaterText.text = Translator._t(Translator.Messages.rate_later);
        rateNeverText.text = Translator._t(Translator.Messages.rate_never);   

        // Autoplay stays off until tapAutoplay turns it on.
        player.GetComponent<Autoplay>().enabled = false;     

        // Ads are set up only on iPhone and Android, the same two platforms on which endGame asks
        // for one.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Advertisement.Initialize("YOUR_IOS_GAME_ID");
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Advertisement.Initialize("YOUR_ANDROID_GAME_ID");
        }
    }

    public void showMenu()
    {
        panelMenu.SetActive(true);
        subPanelMenu.SetActive(true);
        panelCounters.SetActive(false);
        panelWon.SetActive(false);

        moveText.text = Translator._t(Translator.Messages.drag_the_cube);
        if (PlayerPrefs.HasKey("hiscore"))
        {
            // hisc stays 0 until a score has been saved.
            hisc = PlayerPrefs.GetInt("hiscore");
        }
        hiScore.text = Translator._t(Translator.Messages.hi_score) +
                       hisc + "\n\n" +
                       getMessage(hisc);

        // Prompts on every 25th game until app_rated exists. games_played is filled only by
        // addGamesPlayed, so it is still 0 at the first menu of a session.
        if (games_played > 0 && games_played % 25 == 0 && PlayerPrefs.HasKey("app_rated") == false)
        {
            panelRate.SetActive(true);
        }
    }

    private void newColors()
    {
        // One index for both arrays keeps wall and world colors in matching pairs.
        int color = Random.Range(0, wallColors.Length);

        colWalls = wallColors[color];
        colWorld = groundColors[color];

        applyColors();
    }

    private void applyColors()
    {
        //Apply wall colors
        GameObject[] walls = GameObject.FindGameObjectsWithTag("Wall");
        // FindGameObjectsWithTag returns active objects only, so a wall hidden now keeps its old
        // tint until a later applyColors call; Update calls this after each recycle.
        foreach (GameObject wall in walls)
        {
            wall.GetComponent<Renderer>().material.color = colWalls;
        }

        // Apply  world color
        Camera.main.backgroundColor = colWorld;                
    }

    private void addGamesPlayed()
    {
        // Reloads the stored total before adding one, so the count builds up across sessions;
        // startGame and continueGame both call this, so a continue counts as a game.
        if (PlayerPrefs.HasKey("games_played"))
        {
            games_played = PlayerPrefs.GetInt("games_played");
        }

        games_played = games_played + 1;
        PlayerPrefs.SetInt("games_played", games_played);
    }
    
    public void startGame()
    {
        addGamesPlayed();

        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();

        won = false;
        goals = 0;
        stars = 0;
        prob_item = 9;
        aperture = aperture_start;
        goalsCounter.text = "" + goals;

        ground1.transform.position = new Vector3(0, 0f, 0);
        ground2.transform.position = new Vector3(0, 0f, 10);
        // Re-centres the cube on x and keeps its y and z.
        player.transform.position = new Vector3(0f, player.transform.position.y, player.transform.position.z);

        player.SetActive(true);

        // Walls are built before newColors so that applyColors also tints the walls that have just
        // been activated.
        createWalls(walls1);
        createWalls(walls2);
        
        newColors();

        // Slots 0, 3 and 4 of walls1 are emptied right after creation; walls1 needs at least five
        // entries.
        walls1[0].SetActive(false);
        walls1[3].SetActive(false);
        walls1[4].SetActive(false);

        foreach (GameObject star in stars1)
        {
            star.SetActive(false);
        }

        foreach (GameObject star in stars2)
        {
            star.SetActive(false);
        }
        
        panelMenu.SetActive(false);
        panelCounters.SetActive(true);
        panelWon.SetActive(false);

        // Resets the light to a warm tint that addGoal then darkens every 25 goals.
        dirLight.GetComponent<Light>().color = new Color(1f, 0.86f, 0.75f);

        state = GameState.Playing;
        speed = speed_start;
        // Update shows the instructions panel for 2 seconds after ts_start.
        ts_start = Time.time;
        player.GetComponent<Player>().enabled = true;

        updateGround(ground1);
        updateGround(ground2);
        Instantiate(continueEffect, player.transform.position, Quaternion.identity);
        // doContinue saves speed (speed_start here) and ramps back up to it.
        StartCoroutine(doContinue());
    }

    public void continueGame()
    {
        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();

        addGamesPlayed();
        
        // A continue costs one star, and endGame offers the button only when stars >= 1. Goals,
        // speed, gap and wall layout all carry over.
        stars -= 1;

        panelMenu.SetActive(false);
        panelCounters.SetActive(true);

        Instantiate(continueEffect, player.transform.position, Quaternion.identity);

        player.SetActive(true);
        
        ts_continue = Time.time;
        state = GameState.Playing;

        StartCoroutine(doContinue());
    }

    /// <summary>
    /// Drops speed to 0.5, holds it for 1 s, then adds 0.1 every 0.1 s until it reaches the saved
    /// value. From 3 that is about 25 steps, about 2.5 s more. WaitForSeconds uses scaled time, so
    /// a pause stalls the ramp.
    /// </summary>
    private IEnumerator doContinue() { 
        float prev_speed = speed;
        speed = 0.5f;
        yield return new WaitForSeconds(1);
        while (speed < prev_speed)
        {
            speed += 0.1f;
            yield return new WaitForSeconds(0.1f);
        } 
    }

    public void endGame()
    {
        // The one-second check after ts_continue gives a grace period, so a wall touched right
        // after a continue does not end the round again.
        if (state == GameState.Playing && Time.time - ts_continue > 1f)
        {
            deaths = deaths + 1;

            state = GameState.Menu;

            Instantiate(collisionEffect, player.transform.position, Quaternion.identity);

            // The record is saved before showMenu, so the menu already shows the new high score.
            if (goals > hisc)
            {
                hisc = goals;
                PlayerPrefs.SetInt("hiscore", hisc);
            }

            if (stars >= 1)
            {
                buttonContinue.SetActive(true);
            }
            else
            {
                buttonContinue.SetActive(false);
            }
			buttonReplay.SetActive(true);

            showMenu();

            Debug.Log("Deaths: " + deaths);

            // deaths > 0 plus the modulo means the 3rd, 6th, 9th and later deaths each request an
            // ad.
            if (deaths > 0 && deaths % deaths_to_ad == 0)
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    showUnityAd();
                }
                else if (Application.platform == RuntimePlatform.Android)
                {
                    showUnityAd();
                }
            }

            // The player is hidden last, after the collision effect has been spawned at its
            // position.
            player.SetActive(false);
        }
    }

    private void showAdmobAd()
    {
        SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
        Debug.Log("show AdMob");
    }

    private void showUnityAd()
    {
        Debug.Log("show Unity");
        // If no ad is ready, nothing is shown and nothing is retried.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void rateNow()
    {
        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();

        panelRate.SetActive(false);
        // iPhone opens one store page, and every other platform opens the other.
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorlano.cuber");
        } else
        {
            Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
        }
        // Setting app_rated stops showMenu from prompting again.
        PlayerPrefs.SetInt("app_rated", 1);
    }

    public void rateLater()
    {
        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();

        // Only closes the panel, so the prompt comes back at the next multiple of 25 games.
        panelRate.SetActive(false);
    }

    public void rateNever()
    {
        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();

        panelRate.SetActive(false);
        // Uses the same key as rateNow, so the prompt never returns.
        PlayerPrefs.SetInt("app_rated", 1);
    }

    void createWalls(GameObject[] walls)
    {       
        foreach (GameObject wall in walls)
        {
            // On a won or rest pass, the whole batch is hidden and no layout is built.
            if (won || rest)
            {
                wall.SetActive(false);
                continue;
            }

            wall.SetActive(true);

            wall.transform.Find("Wleft").gameObject.transform.localPosition = new Vector3(-aperture, 0.49f, 0f);
            wall.transform.Find("WRight").gameObject.transform.localPosition = new Vector3(aperture, 0.49f, 0f);
            
            // Each wall's x shifts by up to ±0.9 units.
            wall.transform.position = new Vector3(0 + Random.Range(-0.9f, 0.9f), 
                                            wall.transform.position.y, 
                                            wall.transform.position.z);

            int prob_trap = 0;
            float trap_speed = 0f;

            // Trap odds and trap speed rise in steps with goals. Below 50 goals, prob_trap is -1,
            // which no roll can match.
            if (goals >= 600)
            {
                prob_trap = 80;
                trap_speed = 1.5f;
            }
            else if (goals >= 500)
            {
                prob_trap = 70;
                trap_speed = 1f;
            }
            else if (goals >= 400)
            {
                prob_trap = 50;
                trap_speed = 0.8f;
            }
            else if (goals >= 300)
            {
                prob_trap = 40;
                trap_speed = 0.5f;
            }
            else if (goals >= 200)
            {
                prob_trap = 20;
                trap_speed = 0.3f;
            }
            else if (goals >= 100)
            {
                prob_trap = 15;
                trap_speed = 0.3f;
            }
            else if (goals >= 50)
            {
                prob_trap = 10;
                trap_speed = 0.3f;
            }
            else
            {
                prob_trap = -1;
                trap_speed = 0f;
            }

            // Random.Range(0, 100) returns 0 to 99, so the chance is (prob_trap + 1) in 100. At
            // 120 goals, prob_trap 15 gives 16 % and a trap speed of 0.3. A normal wall leaves its
            // speed field unchanged.
            if (Random.Range(0, 100) <= prob_trap)
            {
                wall.GetComponent<Wall>().type = Wall.WallType.Trap1;
                wall.GetComponent<Wall>().speed = trap_speed;
            } else
            {
                wall.GetComponent<Wall>().type = Wall.WallType.Normal;
            }
        }
        rest = false;
    }

    void createStars(GameObject[] stars)
    {        
        foreach (GameObject star in stars)
        {
            if (won || rest)
            {
                star.SetActive(false);
                continue;
            }

            // Each star appears with a (prob_item + 1) % chance, placed within ±2 units of the
            // centre on x.
            if (Random.Range(0, 100) <= prob_item)
            {
                star.SetActive(true);
                star.transform.position = new Vector3(0 + Random.Range(-2f, 2f), 
                                                        star.transform.position.y, 
                                                        star.transform.position.z);
                continue;
            }
            else
            {
                star.SetActive(false);
                continue;
            }
        }
        rest = false;
    }

	/// <summary>
	/// Returns false only while the button is held with the pointer at or above y = 500 pixels;
	/// every other case counts as valid.
	/// </summary>
	public bool validClick()
	{
        if (Input.GetMouseButton(0) && Input.mousePosition.y >= 500)
        {
            return false;
        }
        return true;
	}

    void updateGround(GameObject ground)
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            // The superSize of 3 saves the capture at three times the screen resolution, under
            // numbered file names.
            Application.CaptureScreenshot("screenshot_" + screenshot_num + ".png", 3);
            screenshot_num++;
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            newColors();
        }
        

        if ( state == GameState.Playing)
        {
            // Show instructions during first 2s
            if (Time.time - ts_start < 2)
            {
                panelInstructions.SetActive(true);
            } else
            {
                panelInstructions.SetActive(false);
            }


            // move ground
            float pos1 = ground1.transform.position.z - Time.deltaTime * speed;
            // Restart if block has falled down.
            if (pos1 <= -10)
            {
                pos1 = ground2.transform.position.z + 10 - Time.deltaTime * speed;
                createWalls(walls1);
                updateGround(ground1);
                createStars(stars1);
                applyColors();
            }

            float pos2 = ground2.transform.position.z - Time.deltaTime * speed;
            if (pos2 <= -10)
            {
                pos2 = ground1.transform.position.z + 10 - Time.deltaTime * speed;
                createWalls(walls2);
                updateGround(ground2);
                createStars(stars2);
                applyColors();
            }

            // Positions are written only after both are computed, so each recycle reads the other
            // segment's z from before this frame's move.
            ground1.transform.position = new Vector3(ground1.transform.position.x,
                                                    ground1.transform.position.y,
                                                    pos1);
            ground2.transform.position = new Vector3(ground2.transform.position.x,
                                                    ground2.transform.position.y,
                                                    pos2);

            // Move Player to position
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
            {
                if (validClick())
                {
                    // Any valid touch cancels autoplay and restarts its tap countdown.
                    autoplay_enabled = false;
                    player.GetComponent<Autoplay>().enabled = false;
                    taps_to_autoplay = 20;

                    RaycastHit hit;
                    // The ray can hit any collider, and only its hit point's x is used to move the
                    // cube.
                    bool hitGround = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);

                    if (Input.GetMouseButtonDown(0))
                    {
                        // A drag starts only when the press frame's ray hits a collider named
                        // "Player".
                        if (hitGround && hit.collider.name == "Player")
                        {
                            dragging = true;
                        }
                    }

                    if (Input.GetMouseButton(0))
                    {
                        if (dragging && hitGround)
                        {
                            // Only x follows the pointer; y and z stay fixed.
                            player.transform.position = new Vector3(hit.point.x, player.transform.position.y, player.transform.position.z);
                        }
                    }
                }
            }


            if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0))
            {
                dragging = false;
            }

            goalsCounter.text = string.Empty + goals;
            starsCounter.text = string.Empty + stars;

            // The rank text is recomputed every frame from the current goal count.
            message.text = getMessage(goals);

        }
    }

    /// <summary>
    /// Returns the text for the highest threshold not above goals; for example, 120 goals falls to
    /// the &gt;= 100 branch, and anything below 10 gets the beginner text.
    /// </summary>
    private string getMessage(int goals)
    {
        string text = string.Empty;
        if (goals >= goals_won)
        {
            text = Translator._t(Translator.Messages.winner);
        }
        else if (goals >= 950)
        {
            text = Translator._t(Translator.Messages.world_class);
        }
        else if (goals >= 900)
        {
            text = Translator._t(Translator.Messages.unforgettable);
        }
        else if (goals >= 850)
        {
            text = Translator._t(Translator.Messages.transcendent);
        }
        else if (goals >= 800)
        {
            text = Translator._t(Translator.Messages.stellar);
        }
        else if (goals >= 750)
        {
            text = Translator._t(Translator.Messages.sensational);
        }
        else if (goals >= 700)
        {
            text = Translator._t(Translator.Messages.pioneering);
        }
        else if (goals >= 650)
        {
            text = Translator._t(Translator.Messages.masterful);
        }
        else if (goals >= 600)
        {
            text = Translator._t(Translator.Messages.legendary);
        }
        else if (goals >= 550)
        {
            text = Translator._t(Translator.Messages.luminous);
        }
        else if (goals >= 500)
        {
            text = Translator._t(Translator.Messages.groundbreaking);
        }
        else if (goals >= 450)
        {
            text = Translator._t(Translator.Messages.flawless);
        }
        else if (goals >= 400)
        {
            text = Translator._t(Translator.Messages.epic);
        }
        else if (goals >= 350)
        {
            text = Translator._t(Translator.Messages.eclipsing);
        }
        else if (goals >= 300)
        {
            text = Translator._t(Translator.Messages.dazzling);
        }
        else if (goals >= 250)
        {
            text = Translator._t(Translator.Messages.compelling);
        }
        else if (goals >= 200)
        {
            text = Translator._t(Translator.Messages.brilliant);
        }
        else if (goals >= 150)
        {
            text = Translator._t(Translator.Messages.bedazzling);
        }
        else if (goals >= 100)
        {
            text = Translator._t(Translator.Messages.astounding);
        }
        else if (goals >= 75)
        {
            text = Translator._t(Translator.Messages.really_great);
        }
        else if (goals >= 50)
        {
            text = Translator._t(Translator.Messages.great);
        }
        else if (goals >= 25)
        {
            text = Translator._t(Translator.Messages.very_good);
        }
        else if (goals >= 10)
        {
            text = Translator._t(Translator.Messages.good);
        }
        else
        {
            text = Translator._t(Translator.Messages.beginner);
        }
        return text;
    }

    public void addGoal()
    {
        // While not Playing, nothing happens, so hits after death or during a pause are ignored.
        if (state == GameState.Playing)
        {
            goals = goals + 1;

            if (aperture > aperture_min)
            {                
                aperture -= 0.05f;
            }

            if (goals % 30 == 0)
            {
                if (speed < speed_max)
                {
                    speed += 0.1f;                    
                }
            }

            GetComponent<AudioSource>().clip = goalSound;
            GetComponent<AudioSource>().Play();

            // On every 25th goal there is a 26 in 100 chance of a rest batch, and within that a 21
            // in 100 chance of widening the gap by 0.5, which can go above aperture_start.
            if (goals % 25 == 0 && Random.Range(0, 100) <= 25)
            {
                rest = true;
                if (Random.Range(0, 100) <= 20)
                {
                    aperture += 0.5f;
                }
            }

            if (goals % 25 == 0)
            {
                // Green and blue drop by 0.05 every 25 goals while above 0, so the light turns
                // redder; from 0.86, green needs 18 steps.
                Color lCol = dirLight.GetComponent<Light>().color;
                if (lCol.g > 0)
                {
                    lCol.g -= 0.05f;
                }
                if (lCol.b > 0)
                {
                    lCol.b -= 0.05f;
                }
                dirLight.GetComponent<Light>().color = lCol;
            }

            if (goals % 100 == 0 && prob_item >= 2)
            {
                prob_item--;
            }

            // From goals_won on, every recycle builds empty batches because won stays true until
            // startGame.
            if (goals >= goals_won)
            {
                won = true;
                panelWon.SetActive(true);
                createWalls(walls1);
                createWalls(walls2);
                createStars(stars1);
                createStars(stars2);
            }
        }
    }

    public void addStar()
    {
        if (state == GameState.Playing)
        {
            // Stars carry over through continues and pay for them.
            stars++;

            GetComponent<AudioSource>().clip = starSound;
            GetComponent<AudioSource>().Play();
        }
    }

    public void soundOn()
    {
        // AudioListener.volume is global, so this mutes or unmutes all game audio; the two buttons
        // swap so that only the opposite action is shown.
        AudioListener.volume = 1;
		buttonSoundOn.SetActive(false);
		buttonSoundOff.SetActive (true);
    }

    public void soundOff()
    {
        AudioListener.volume = 0;
		buttonSoundOn.SetActive(true);
		buttonSoundOff.SetActive (false);
    }

    public void pauseGame()
    {        
        state = GameState.Paused;
        panelPause.SetActive(true);
        // timeScale 0 also stops deltaTime and any WaitForSeconds in progress.
        Time.timeScale = 0;        
    }

    public void unpauseGame()
    {
        // Sets Playing without checking the earlier state.
        state = GameState.Playing;
        Time.timeScale = 1;
        panelPause.SetActive(false);

        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();
    }

    public void tapAutoplay()
    {
        if (autoplay_enabled)
        {
            return;
        }

        // Counts down from 20, so the 21st call in a row without a valid touch turns autoplay on;
        // later calls do nothing.
        if (taps_to_autoplay > 0)
        {
            taps_to_autoplay -= 1;
        } else
        {
            autoplay_enabled = true;
            player.GetComponent<Autoplay>().enabled = true;

            new MobileNativeMessage("Warning", "Autoplay enabled");

        }
    }

    public void shareGame()
    {
        GetComponent<AudioSource>().clip = pressSound;
        GetComponent<AudioSource>().Play();

        StartCoroutine(TakeSnapshotFast(Screen.width, Screen.height));
    }

    public IEnumerator TakeSnapshotFast(int width, int height)
    {

        // The submenu is hidden, and the wait for the end of the frame lets the frame render
        // without it, since ReadPixels must read a completed frame.
        subPanelMenu.SetActive(false);

        yield return new WaitForEndOfFrame();

        // Create a texture the size of the screen, RGB24 format, freeing the last share's first
        if (textureScreenshot != null)
        {
            Destroy(textureScreenshot);
        }
        textureScreenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

        // Read screen contents into the texture
        textureScreenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        textureScreenshot.Apply();


        yield return new WaitForEndOfFrame();

        // The submenu returns only after the pixels are copied, so it is not in the shared image.
        subPanelMenu.SetActive(true);

        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.1f);

        UM_ShareUtility.ShareMedia("Cuber Xtreme", Translator._t(Translator.Messages.share_message), textureScreenshot);

    }
}
