/*
 * Sets up and scores numbered sniper missions in one shared scene. Start reads the saved unlock
 * level from PlayerPrefs key "L" and resets the static counters and flags. It then moves the
 * player to the first spawn point and destroys the parent object of every enemy group that does
 * not belong to the current mission. Each frame, Update writes the mission's brief and counters to
 * labels and tests the static counters bulletfired and enemykilled against that mission's pass or
 * fail rule. A pass or fail starts a coroutine that waits, leaves zoom and swaps the main panel
 * for a result panel; the pass path also saves the unlock level and sets Time.timeScale to zero.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The static fields belong to the class, not to this component, so their values outlive the scene
/// object and are shared by any code that reads them; Start resets most of them for each attempt.
/// </summary>
public class MISSITIONMANAGER : MonoBehaviour {
    /// <summary>
    /// Chooses which enemy group survives Start and which Update branch runs. Values 1 to 10 have
    /// Start branches. Any other value moves no player and destroys nothing. Start reads it, so it
    /// must already hold the wanted mission when the scene starts.
    /// </summary>
    public static int missionnumber;
    /// <summary>
    /// Kill counter compared with each mission's target in Update; Start sets it to zero and
    /// nothing else in this class changes it.
    /// </summary>
    public static int enemykilled;
    /// <summary>
    /// Shot counter read by the fail rules and shown in bulletNum; Start sets it to zero and
    /// nothing else in this class changes it.
    /// </summary>
    public static int bulletfired;


    public bool flag = false;
    public bool bulletCheck = false;
    /// <summary>
    /// Only element 0 is read, by every mission branch in Start, so all missions spawn the player
    /// at the same point; an empty array throws when missionnumber is 1 to 10.
    /// </summary>
    public GameObject[] playerpositions;
    /// <summary>
    /// Each enemieslevelN array holds the enemies of mission N. Every element needs a parent
    /// transform, because Start destroys the parent's whole GameObject, not the element alone.
    /// </summary>
    public GameObject[] enemieslevel1;
    public GameObject[] enemieslevel2;
    public GameObject[] enemieslevel3;
    public GameObject[] enemieslevel4;
    public GameObject[] enemieslevel5;
    public GameObject[] enemieslevel6;
    public GameObject[] enemieslevel7;
    public GameObject[] enemieslevel8;
    public GameObject[] enemieslevel9;
    public GameObject[] enemieslevel10;
    public GameObject player;
    public static bool headshot = true;
    /// <summary>
    /// One-shot guards: once hasPassed or hasFailed is true, that outcome's branch cannot fire
    /// again, so its coroutine starts at most once per attempt.
    /// </summary>
    public static bool hasPassed;
    public static bool hasFailed=false;
    public static bool haanG;
    /// <summary>
    /// In-memory copy of the saved unlock level. A pass raises it by one, but only while it is
    /// below the passed mission number plus one; missionpassdelay writes it back to key "L".
    /// </summary>
    public static int unlockedLevel;

    /// <summary>
    /// Taken from this same GameObject in Start; both result coroutines call Zoom on it, so a
    /// GunHanddle must sit beside this component.
    /// </summary>
    GunHanddle gunhandle;
    // Use this for initialization
    void Start()
    {
        


        // PlayerPrefs.GetInt returns 0 when the key is missing, so a first run starts with
        // unlockedLevel 0.
        unlockedLevel=  PlayerPrefs.GetInt("L");
       
            // The counters are static and survive a scene reload, so without this reset a
            // restarted mission would begin with the previous attempt's shots and kills.
            bulletfired = 0;
            enemykilled =0;
           
            hasPassed= false;
            hasFailed = false;
            // Clears other classes' static flags too, so a new attempt starts with the gun enabled
            // and no pass recorded.
            MissionsManager.missionPassed = false;
            Gamemanager.gunEnabled = true;
            gunhandle = this.gameObject.GetComponent<GunHanddle>();

            // Missions 1 to 10 share one pattern: keep enemieslevelN for mission N and destroy
            // every other group's parent. Mission 2 also sends its enemies to hiding, and mission
            // 3 also sets its brief.
            if (missionnumber == 1)
            {
                // Rotation is copied as well as position, so the player faces the same way the
                // marker faces.
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel2)
                {
                    // Unity's Destroy takes effect at the end of the frame, so these parents still
                    // exist for the rest of Start. Removing them keeps other missions' enemies
                    // from being shot and counted.
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }
            }
            // Mission 2 keeps enemieslevel2 but starts each enemy hidden rather than in its
            // default state.
            if (missionnumber == 2)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel2)
                {
                    
                     // Each enemieslevel2 element needs an NWEEMENYAI component.
                     go.GetComponent<NWEEMENYAI>().cruttentStatus = NWEEMENYAI.Status.hiding;
                    // The parent needs a direct child named "hidingpoint". Without it FindChild
                    // gives no transform and reading its position throws, which stops the rest of
                    // Start.
                    go.transform.position = go.transform.parent.FindChild("hidingpoint").position;
                }
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }
            }

            if (missionnumber == 3)
            {
                // Mission 3's brief is written once here, and Update has no branch for 3. The
                // label keeps this text, and this class decides no pass or fail for mission 3.
                GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text="                      LEVEL : 3\nKill the commander in chief of this base\non first shot. He is on a walk with his guards\nin front of the base.\n         You won't get another chance.";
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
             foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
             foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
               
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }

                
            }
           
            // Mission 4 keeps only enemieslevel4.
            if (missionnumber == 4)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
               
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }


            }
            // Mission 5 keeps only enemieslevel5.
            if (missionnumber == 5)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }
               
            }
            // Mission 6 keeps only enemieslevel6.
            if (missionnumber == 6)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }

            }
            // Mission 7 keeps only enemieslevel7.
            if (missionnumber == 7)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
               
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }

            }
            // Mission 8 keeps only enemieslevel8.
            if (missionnumber == 8)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
               
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }


            }
            // Mission 9 keeps only enemieslevel9. level9helicopter is not among these groups;
            // Update switches it on later.
            if (missionnumber == 9)
            {
              
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                
                foreach (GameObject go in enemieslevel10)
                {
                    Destroy(go.transform.parent.gameObject);
                }
              
            }
            // Mission 10 keeps only enemieslevel10. Update has no branch for 10, so this class
            // scores no pass or fail for it.
            if (missionnumber == 10)
            {
                player.transform.position = playerpositions[0].transform.position;
                player.transform.rotation = playerpositions[0].transform.rotation;
                foreach (GameObject go in enemieslevel1)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel2)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel3)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel4)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel5)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel6)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel7)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel8)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                foreach (GameObject go in enemieslevel9)
                {
                    Destroy(go.transform.parent.gameObject);
                }
                
            }
    }

    /// <summary>
    /// mainpanel is hidden and PassedPanel or FailedPanel is shown by the coroutines below; the
    /// panels are not touched in Start.
    /// </summary>
    public dfPanel mainpanel;
    public dfPanel PassedPanel;
    public dfPanel FailedPanel;
    /// <summary>
    /// Only nextButton is changed in this class, and only after mission 9 is passed.
    /// </summary>
    public dfButton nextButton;
    public dfButton menuButton;
    public dfButton restartButton;

    /// <summary>
    /// bulletNum is refreshed only in missions 1, 2 and 4. soldiersKilled is refreshed every frame
    /// in missions 2 and 4 to 9, but in mission 1 only at the moment of passing.
    /// </summary>
    public dfLabel bulletNum;
    public dfLabel soldiersKilled;
    // Update is called once per frame
    void Update() {
       
        // Logs on every frame, for every mission.
        Debug.Log("Bullets fired :  "+bulletfired);
        // Mission 1 passes on at least one shot and one kill. For example, a first shot that kills
        // gives bulletfired 1 and enemykilled 1, so it passes.
        if (missionnumber == 1)
        {
            Debug.Log("Everything..");

            // The tagged "Brief" object is looked up and its dfLabel rewritten on every frame, so
            // an object with that tag and a dfLabel must exist while this mission runs.
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 1\nThere are some guards guarding the base. \nKill any one of these guards to clear the \nentry area using one bullet only.";
            bulletNum.Text = bulletfired.ToString();
            // The pass test comes first, so a frame where the counters read 1 and 1 passes and
            // never reaches the fail test.
            if (bulletfired >= 1 && enemykilled >= 1 && !hasPassed)
            {
                hasPassed = true;
                // Mission 1 sets hasFailed on pass as well, to block the fail branch on later frames.
                hasFailed = true;
                Debug.Log("Mission 1 pass");
                Gamemanager.gunEnabled = false;
                MissionsManager.missionPassed = true;
                Debug.Log("XYZ ki value : " + unlockedLevel);
                // Unlocking happens only from the frontier. With a stored 1, this gives 2. With a
                // stored 5, a replay of mission 1 leaves it at 5, so saving later cannot lower it.
                if (unlockedLevel < 2)
                {
                  
                    unlockedLevel++;
                    Debug.Log("Level 1 :" + unlockedLevel);

                }

                soldiersKilled.Text = enemykilled.ToString();
                // Waits two seconds of scaled time before the result panel appears, so the kill
                // can be seen first.
                StartCoroutine(missionpassdelay(2f));

            }
          

            else if (bulletfired == 1 && enemykilled == 0 && hasFailed==false )
            {
                // Fails only when bulletfired is exactly 1 with no kill: a miss with the single
                // allowed bullet. The gun is disabled here, so no second shot is counted from this
                // component's side.
                hasFailed = true;
                Debug.Log("Mission 1 fail");
                Gamemanager.gunEnabled = false;
                StartCoroutine(missionfaildelay(2f));
                
                Debug.Log("Ducked");
            }
           

        }

        // Mission 2 passes on two kills whatever the shot count, and fails when bulletfired is
        // exactly 2 with fewer than two kills. For example, 2 shots and 1 kill fails, while 2
        // shots and 2 kills passes.
        if (missionnumber == 2)
        {
            bulletNum.Text = bulletfired.ToString();
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 2\nUsing only two bullets you have to snipe two \nsoldiers in front of the enemy base.\n                Don't miss the target..";

            soldiersKilled.Text = enemykilled.ToString();
            if (enemykilled >= 2 && !hasPassed)
            {
                hasPassed = true;
                Debug.Log("Mission 2  pass");
                Gamemanager.gunEnabled = false;
                MissionsManager.missionPassed = true;
                // Raises the unlock level only if it is below 3. A stored 2 becomes 3; a stored 3
                // or more is left alone.
                if(unlockedLevel <3)
                {
                    unlockedLevel++;
                    Debug.Log("Level 2 :" + unlockedLevel);
                }
                
                StartCoroutine(missionpassdelay(2f));

            }
            else if (bulletfired == 2 && enemykilled < 2 && hasFailed == false)
            {
                hasFailed = true;
                Debug.Log("mission 2 fail");
                Gamemanager.gunEnabled = false;
                StartCoroutine(missionfaildelay(2f));
                

            }

        }

        // Mission 4 passes on two kills. It fails once bulletfired reaches 30 or more while kills
        // are under two; for example, 30 shots and 1 kill fails.
        if (missionnumber == 4)
        {
            bulletNum.Text = bulletfired.ToString();
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 4\nKill the two soldiers roaming near the gate \nwithin 30 seconds otherwise they might hurt \nyou..\n                    Just 30 seconds";

            soldiersKilled.Text = enemykilled.ToString();
            if (enemykilled >= 2 && !hasPassed)
            {
                hasPassed = true;
                Debug.Log("Mission 4  pass");
                Gamemanager.gunEnabled = false;
                MissionsManager.missionPassed = true;
                // Raises the unlock level only if it is below 5, so a stored 4 becomes 5.
                if(unlockedLevel<5)
                {
                    unlockedLevel++;
                    Debug.Log("Level 4 :"+unlockedLevel);
                }
                Debug.Log("Mission Number : "+missionnumber);
                StartCoroutine(missionpassdelay(2f));

            }

            else if (bulletfired >= 30 && enemykilled < 2 && hasFailed == false)
            {
                hasFailed = true;
                Debug.Log("mission 4 fail");
                Gamemanager.gunEnabled = false;
                StartCoroutine(missionfaildelay(2f));

            }

        }

        if (missionnumber == 5)
        {
            // Mission 5 does not refresh bulletNum, though its fail rule reads bulletfired.
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 5\nThree enemy soldiers have held your fellow\nsoldier as a hostage. Kill them and do not \nhit your fellow soldier.\n            Kill them in one minute only!!";
            soldiersKilled.Text = enemykilled.ToString();
            // Mission 5 needs three kills. With 3 kills this passes; with 30 shots and 2 kills the
            // fail test below fires instead.
            if (enemykilled >= 3 && !hasPassed)
            {
                hasPassed = true;
                Debug.Log("Mission 5  pass");
                Gamemanager.gunEnabled = false;
                MissionsManager.missionPassed = true;
                if(unlockedLevel < 6)
                {
                    unlockedLevel++;
                    Debug.Log("Level 5 :" + unlockedLevel);

                }

                StartCoroutine(missionpassdelay(2f));

            }


            // This is a separate if rather than else-if. The kill tests here (three or more, and
            // fewer than three) exclude each other, so at most one outcome starts per frame.
            if (bulletfired >= 30 && enemykilled<3  && hasFailed == false)
            {
               
                hasFailed = true;
                Debug.Log("mission 5 fail");
                Gamemanager.gunEnabled = false;
                StartCoroutine(missionfaildelay(2f));

            }
        }

        if (missionnumber == 6)
        {
            // Re-enables the "Truck" object's Hit_Body1 and BoxCollider on every frame of mission
            // 6, so anything that turns them off is undone one frame later.
            GameObject.FindGameObjectWithTag("Truck").GetComponent<Hit_Body1>().enabled = true;
            GameObject.FindGameObjectWithTag("Truck").GetComponent<BoxCollider>().enabled = true;
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 6\nTwo soldiers are securing a truck entering \nthe enemy base. The truck has just brought\nheavy explosive.\n     Kill both the guards in 40 seconds.!!";
            soldiersKilled.Text = enemykilled.ToString();
            // This pass branch does not set MissionsManager.missionPassed or
            // Gamemanager.gunEnabled.
            if (enemykilled >= 2 && !hasPassed)
            {
                hasPassed = true;
               
                // Raises the unlock level only if it is below 7.
                if(unlockedLevel < 7)
                {
                    unlockedLevel++;
                    Debug.Log("Level 6 :" + unlockedLevel);
                }
                // Gamemanager.gunEnabled is left on during this wait, unlike the other pass
                // branches.
                StartCoroutine(missionpassdelay(2f));

            }


            // Fails with 30 or more shots and fewer than two kills; for example, 30 shots and 1
            // kill.
            if (bulletfired >= 30 && enemykilled <2 && hasFailed == false)
            {
                hasFailed = true;
                Debug.Log("mission 6 fail");
                Gamemanager.gunEnabled = false;
                StartCoroutine(missionfaildelay(2f));

            }
        }

        if (missionnumber == 7)
        {
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 7\nThree army officers are waiting for a\nconsignment arriving from SouthEast (Left).\n         Kill all the officers in 30 seconds.";
            soldiersKilled.Text = enemykilled.ToString();
            // Mission 7 passes on three kills and fails at 30 or more shots with fewer than three.
            if (enemykilled >= 3 && !hasPassed)
            {
                hasPassed = true;

                Debug.Log("Mission 7  pass");
                Gamemanager.gunEnabled = false;
                MissionsManager.missionPassed = true;
                // Raises the unlock level only if it is below 8.
                if(unlockedLevel < 8)
                {
                    unlockedLevel++;
                    Debug.Log("Level 7 :" + unlockedLevel);
                }
                StartCoroutine(missionpassdelay(2f));

            }


            if (bulletfired >= 30 && enemykilled<3 && hasFailed == false)
            {
                hasFailed = true;
               
                Debug.Log("mission 7 fail");
                Gamemanager.gunEnabled = false;
                StartCoroutine(missionfaildelay(2f));

            }
        }
        if (missionnumber == 8)
        {
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 8 \nOur helicopter has arrived but there are too\nmany soldiers inside the base firing at it.\nKill them and save our soldiers, pilot and the\nhelicopter in 55 seconds.";
            soldiersKilled.Text = enemykilled.ToString();
            // Mission 8 has only a pass test, at four kills; this class starts no fail coroutine
            // for it.
            if (enemykilled >= 4 && !hasPassed)
            {
                hasPassed = true;

                Debug.Log("Mission 8  pass");
                Gamemanager.gunEnabled = false;
                MissionsManager.missionPassed = true;
                // Raises the unlock level only if it is below 9.
                if(unlockedLevel < 9)
                {
                    unlockedLevel++;
                    Debug.Log("Level 8 :" + unlockedLevel);
                }
                StartCoroutine(missionpassdelay(2f));

            }
        }



      
        if (missionnumber == 9)
        {
            GameObject.FindGameObjectWithTag("Brief").GetComponent<dfLabel>().Text = "                      LEVEL : 9 \nThe enemies have called for backup. Their\nhelicopter is about to land. Kill the two soldiers\nat ground first and then hit the paratroopers within 3 minutes.";

            soldiersKilled.Text = enemykilled.ToString();
            // Mission 9 has two stages. From the second kill the helicopter is switched on, and
            // the pass needs six kills in total. For example, at 2 to 5 kills the helicopter is
            // active; at 6 the mission passes.
            if (enemykilled >= 2)
            {
                // Called every frame from the second kill on. SetActive(true) on an already active
                // object changes nothing, so only the first call has an effect.
                level9helicopter.SetActive(true);
                if (enemykilled >= 6 && !hasPassed)
                {
                    hasPassed = true;

                    Debug.Log("Mission 9  pass");
                    Gamemanager.gunEnabled = false;
                    MissionsManager.missionPassed = true;
                    // Raises the unlock level only if it is below 10.
                    if(unlockedLevel < 10)
                    {
                        unlockedLevel++;
                        Debug.Log("Level 9 :" + unlockedLevel);
                    }
                    StartCoroutine(missionpassdelay(2f));

                }
            }
                 

           
        }
        // Holding Delete wipes every PlayerPrefs key, "L" included, on each frame it is held.
        // unlockedLevel in memory is left as it is, so a later pass writes it back.
        if (Input.GetKey(KeyCode.Delete) == true)
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("Database Deleted");
        }

    }

    /// <summary>
    /// Must be assigned for mission 9, because the second kill calls SetActive on it.
    /// </summary>
    public GameObject level9helicopter;
    /// <summary>
    /// Runs once per pass, two scaled seconds after it. It leaves zoom, shows the pass panel, saves
    /// progress, then freezes scaled time. timeScale is set only at the end, so it cannot stall
    /// this coroutine's own wait.
    /// </summary>
    IEnumerator missionpassdelay(float delaytime)
    {
       
      yield return new WaitForSeconds(delaytime);
        // Zoom is called only while Gun.isZooming is true, so the result panel is not shown
        // through the scope.
        if (Gun.isZooming)
        {
            gunhandle.Zoom();
        }

        this.PassedPanel.IsVisible = true;
        this.mainpanel.IsVisible = false;
        // After mission 9 the pass panel offers no Next button.
        if (missionnumber == 9)
        {
            this.nextButton.IsVisible=false;
        }

        Debug.Log("MissionManager.MissionNumber = "+missionnumber);


        // Saves unlockedLevel only while the stored level is 9 or less, so a value above 9 is never
        // overwritten. For example, a stored 3 with unlockedLevel 4 saves 4, and a stored 10 stays 10.
        if (PlayerPrefs.GetInt("L") <= 9)
        {
            PlayerPrefs.SetInt("L", unlockedLevel);
        }

        Debug.Log("After increment of mission number 'PlayerPrefs' are = " + PlayerPrefs.GetInt("L"));
        // Freezes scaled time, and with it any WaitForSeconds started later. This class never sets
        // timeScale back, so the freeze lasts until other code restores it.
        Time.timeScale = 0;


    }

    /// <summary>
    /// Runs once per fail, two scaled seconds after it. Unlike the pass path, it saves nothing and
    /// leaves Time.timeScale unchanged.
    /// </summary>
    IEnumerator missionfaildelay(float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        // The last bullet's kill may land after the fail check; then the pass stands.
        if (hasPassed) yield break;
        if (Gun.isZooming)
        {
            gunhandle.Zoom();
        }
        // Shows the fail panel in place of the main panel.
        this.FailedPanel.IsVisible = true;
        this.mainpanel.IsVisible = false;
    }

}
