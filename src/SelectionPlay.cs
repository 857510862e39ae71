using UnityEngine;

/// <summary>
/// Starts play from the mission selection screen.
/// </summary>
public class SelectionPlay : MonoBehaviour {

    public dfCoverflow scroll;

	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
	{
		GameObject.Find ("SoundManager").GetComponent<AudioSource> ().Play ();

		
		if(control.name=="Playbutton")
		{
				// Item i of the carousel is mission i+1.
				MISSITIONMANAGER.missionnumber = scroll.selectedIndex + 1;
				// Loads by build index 2, so the build's scene order decides the scene.
				Application.LoadLevel(2);
		}


	}
}
