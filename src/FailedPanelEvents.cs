/*
 * Handles clicks on the mission-failed screen. Any click plays the sound and refills the health
 * bar. The menu button loads the main menu, while restart clears the shared mission state and
 * reloads the current level.
 */
using UnityEngine;

public class FailedPanelEvents : MonoBehaviour {

	public dfProgressBar health;
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){
        GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
        health.Value = 100;
		if(control.name == "Menu1Button"){
			Application.LoadLevel("MainMenu");
		}
		if(control.name == "RestartButton") {
            AdmobAd.Instance().LoadInterstitialAd(true);
            Gamemanager.gunEnabled = true;
            // Static fields keep their values across a scene reload, so they are cleared before
            // it.
            MissionsManager.missionPassed = false;
            MISSITIONMANAGER.hasPassed = false;
            MISSITIONMANAGER.hasFailed = false;
			MISSITIONMANAGER.enemykilled = 0;
			MISSITIONMANAGER.bulletfired = 0;
            Time.timeScale = 1;
			Debug.Log("Failed ka restart k baad mission number"+ MISSITIONMANAGER.missionnumber);
            Application.LoadLevel(Application.loadedLevel);

        }
    }
}
