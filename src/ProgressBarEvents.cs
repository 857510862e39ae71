/*
 * Acts as a volume slider: each change of the bar's value is written to the volume of every
 * AudioSource found in the scene.
 */
using UnityEngine;

public class ProgressBarEvents : MonoBehaviour {

	public void OnValueChanged(dfControl control ,float value)
	{

		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];          

		foreach(AudioSource audioS  in allAudioSources)
		{
			// The new volume is read from the bar's own Value, not from the value parameter.
			audioS.GetComponent<AudioSource>().volume =control.GetComponent<dfProgressBar>().Value;
		}
	}

}
