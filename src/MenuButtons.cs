/*
 * Runs the main menu. Awake shows a banner ad and preloads an interstitial, and OnClick plays the
 * click sound, then tests the control's name against each button to swap panels, open pages, show
 * ads, load a scene or quit.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {


	public dfPanel MainMenuPanel;
	public dfPanel SelectMissionPanel;
	public dfPanel SettingsPanel;
	public dfPanel ExitPanel;



	// Use this for initialization
	void Awake () {

		AdmobAd.Instance ().ShowBannerAd ();
		// The interstitial is loaded here so it can be shown at once when Exit or No is pressed.
		AdmobAd.Instance ().LoadInterstitialAd (true);
	
		
	}

	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent)
	{
		GameObject.Find ("SoundManager").GetComponent<AudioSource> ().Play ();




		// Each button is tested by its own if and not by else-if, so a control matches at most one
		// name, and any other name only plays the sound.
		if (control.name == "PlayButton") {
		
			SelectMissionPanel.IsVisible=true;		
			MainMenuPanel.IsVisible=false;

		
		}
		if(control.name =="SettingsButton")
		{
			MainMenuPanel.IsVisible=false;
			SettingsPanel.IsVisible=true;
		}
		if(control.name=="MoreGamesButton")
		{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		if(control.name =="ExitButton")
		{
			// Shows the loaded interstitial, then starts loading the next one so a later press has
			// an ad ready.
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);
			MainMenuPanel.IsVisible= false;
			ExitPanel.IsVisible=true;
		}
		if(control.name=="YesButton")
		{
			Application.Quit();
		}
		if(control.name=="NoButton")
		{
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdmobAd.Instance ().LoadInterstitialAd (true);
			MainMenuPanel.IsVisible=true;
			ExitPanel.IsVisible=false;
		}
		if(control.name =="RateUsButton")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=com.example.studio.game");
		}
		if(control.name =="ButtonPlay")
		{
            // Loads the scene at build index 1, not by name.
            Application.LoadLevel(1);
		}
	
	
	
	}

	// Update is called once per frame
	void Update ()
    {
        // GetKey is true on every frame the key is held, so all saved preferences are deleted and
        // logged again each frame.
        if (Input.GetKey(KeyCode.Delete) == true)
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("Deleted");
        }
	}
}
