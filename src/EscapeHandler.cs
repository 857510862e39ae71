using UnityEngine;

public class EscapeHandler : MonoBehaviour {

	public dfPanel MainMenuPanel;
	public dfPanel SelectMissionPanel;
	public dfPanel SettingsPanel;
	public dfPanel ExitPanel;
	// Use this for initialization
	void Start () {
	
	}



	/// <summary>
	/// One press of the key steps back one screen, however long it is held.
	/// </summary>
	void Update () {
        
		if(Input.GetKeyDown(KeyCode.Escape)){
            GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
			// Branches are exclusive, so one press moves back a single screen; the order decides
			// which panel wins if several are visible.
			if(MainMenuPanel.IsVisible){
				MainMenuPanel.IsVisible = false;
				ExitPanel.IsVisible = true;
			}else if(SettingsPanel.IsVisible){
				SettingsPanel.IsVisible = false;
				MainMenuPanel.IsVisible = true;
			}
			else if(SelectMissionPanel.IsVisible){
				Debug.Log("Select Mission WAS visible");
				SelectMissionPanel.IsVisible = false;
				MainMenuPanel.IsVisible = true;
			}
			else if(ExitPanel.IsVisible){
                // The advert shows on leaving the exit screen, then another loads so the next exit
                // has one ready.
                AdmobAd.Instance().ShowInterstitialAd();
                AdmobAd.Instance().LoadInterstitialAd(true);
				ExitPanel.IsVisible = false;
				MainMenuPanel.IsVisible = true;
			}
		}
	
	}
}
