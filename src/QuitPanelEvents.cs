/*
 * Handles the quit dialog. Each click plays the click sound. Yes quits the application, No hides
 * the dialog and shows the menu again, and Rate Us opens an external page.
 */
using UnityEngine;

public class QuitPanelEvents : MonoBehaviour {


	public dfPanel MenuPanel;
	public dfPanel QuitPanel;

	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent)
	{
		GameObject.Find ("SoundManager").GetComponent<AudioSource> ().Play ();

		if(control.name=="YesButton")
		{
			Application.Quit();
		}
		if(control.name=="NoButton")
		{
			MenuPanel.IsVisible=true;
			QuitPanel.IsVisible=false;
		}
        if (control.name == "RateUsButton")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=com.example.studio.game");
        }

	}

}
