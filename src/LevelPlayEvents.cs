/*
 * Keeps the level paused behind the briefing panel until its play button is clicked, then resumes
 * time and swaps the briefing for the HUD.
 */
using UnityEngine;

public class LevelPlayEvents : MonoBehaviour {


	public dfPanel briefPanel,HUDPanel;
	// Use this for initialization
	void Start () {
        Time.timeScale = 0;

    }
	
	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent){
				
        // The sound plays for every clicked control, not just the play button.
        GameObject.Find ("SoundManager").GetComponent< AudioSource>().Play ();
		if(control.name == "Play2Button"){
			Debug.Log("Mission number after play 2 button : "+MISSITIONMANAGER.missionnumber);
			Time.timeScale = 1;
			briefPanel.IsVisible = false;
			HUDPanel.IsVisible = true;
		}
	}
}
