/*
 * Pauses play on click: it plays the click sound, hides the HUD, shows the pause panel and sets
 * the time scale to zero, which stops deltaTime-driven movement and timers.
 */
using UnityEngine;

public class PauseButtonEvents : MonoBehaviour {

	public dfPanel pausePanel;
	public dfPanel HUDPanel;

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		GameObject.Find ("SoundManager").GetComponent<AudioSource> ().Play ();

		HUDPanel.IsVisible= false;
		pausePanel.IsVisible=true;
		Time.timeScale=0;



	}
}
