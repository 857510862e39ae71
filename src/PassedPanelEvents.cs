/*
 * Handles the mission-passed panel. Any click resets the health bar to 100, then Menu returns to
 * the main menu, Restart resets the shared counters and reloads the current scene, and Next moves
 * on to the following mission number before reloading.
 */
using UnityEngine;

public class PassedPanelEvents : MonoBehaviour {

	public dfProgressBar health;
	public static bool gameOver= false;

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{

            health.Value = 100;
        if (control.name == "MenuButton")
        {
            MISSITIONMANAGER.hasPassed = false;
            Application.LoadLevel("MainMenu");
        }

        if (control.name == "RestartButton")
        {
            AdmobAd.Instance().LoadInterstitialAd(true);

            Debug.Log("Mission Passed and mission number = " + MISSITIONMANAGER.missionnumber);
            Debug.Log("Restart button pressed and missionnumber = " + MISSITIONMANAGER.missionnumber);
            Gun.hasShot = false;
            Gamemanager.gunEnabled = true;
            MissionsManager.missionPassed = true;

            // Chained assignment: bulletfired is set to 0, and that result is then assigned to
            // enemykilled.
            MISSITIONMANAGER.enemykilled = MISSITIONMANAGER.bulletfired = 0;




            // The time scale is restored before the reload, so the reloaded scene does not start
            // frozen or slowed.
            Time.timeScale = 1f;
            Debug.Log("MissionNumber after restart : " + MISSITIONMANAGER.missionnumber);
            Application.LoadLevel(Application.loadedLevel);
        }

        if (control.name == "NextButton")
        {
            MISSITIONMANAGER.hasPassed = false;
		
				// Advancing the number before reloading the same scene lets the reloaded scene
				// start the next mission.
				MISSITIONMANAGER.missionnumber++;
				
				Gun.hasShot=false;
				Gamemanager.gunEnabled = true;
				MissionsManager.missionPassed= true;
				MISSITIONMANAGER.enemykilled=MISSITIONMANAGER.bulletfired=0;
				
				
				// Only missions up to 9 reload: going from 9 to 10 loads nothing and leaves the
				// time scale unchanged.
				if(MISSITIONMANAGER.missionnumber <= 9)
				{
				
					Time.timeScale=1f;
					Application.LoadLevel(Application.loadedLevel);
				}
				
				
			
		}
	
	
	}


	// Update is called once per frame
	void Update () {
	
		if(gameOver)
		{

			                                   
		}
	}
}
