/*
 * Handles the pause panel's buttons. Each click plays the click sound and resets the health bar to
 * 100. Resume restores the time scale and swaps the panels back, Menu shows an ad and returns to
 * the main menu, and Restart clears the shared mission counters before reloading the current
 * scene.
 */
using UnityEngine;

public class PausePanelEvents : MonoBehaviour {

	public dfPanel pausePanel;
	public dfPanel HUDPanel;

	public dfProgressBar health;

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		GameObject.Find ("SoundManager").GetComponent<AudioSource> ().Play ();


		health.Value=100;
		if(control.name=="MenuButton")
		{
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);
			// The pause froze time, and timeScale persists across scene loads.
			Time.timeScale=1f;
			Application.LoadLevel("MainMenu");
		}
		if(control.name=="ResumeButton")
		{
			// The pause button set the time scale to zero, so setting it back to 1 restarts
			// deltaTime-driven updates.
			Time.timeScale=1;
			pausePanel.IsVisible=false;
			HUDPanel.IsVisible=true;

		}
		if(control.name=="RestartButton")
		{
			AdmobAd.Instance ().LoadInterstitialAd (true);
		
			Gamemanager.gunEnabled = true;

			MISSITIONMANAGER.hasPassed = false;
			MissionsManager.missionPassed=false;
			MISSITIONMANAGER.enemykilled=MISSITIONMANAGER.bulletfired=0;
			
			// The time scale is restored before the reload, for the same reason as in the Menu
			// branch.
			Time.timeScale=1f;
			Application.LoadLevel(Application.loadedLevel);
		}

		if (control.name == "ButtonPlay") {
		
			Debug.Log("PlayButton pressed");
			// Loads the scene by name, not by build index.
			Application.LoadLevel("Scene1");
			}


	}
}
