/*
 * Plays a one-shot effect: a 0.08 s light flash and a sound that is delayed and lowered in pitch
 * by its distance from the main camera. The object is destroyed once its particles stop and any
 * sound has finished, which Flag_Playing tracks.
 */
using UnityEngine;
using System.Collections;

public class Particle_Control_CS : MonoBehaviour {

	private float Distance;
	private bool Flag_Playing;

	private void Awake() {
		if (audio) {
			audio.playOnAwake = false;
			audio.loop = false;
			Flag_Playing = true;
		}
	}

	private void Start () {
		if (light)  StartCoroutine("Flash");
		if (audio)	StartCoroutine("Play_Audio");
	}

	private void Update () {
		if (!audio) {
			if (particleSystem.isStopped)
				Destroy(gameObject);
		}
		else if (particleSystem.isStopped && !Flag_Playing)
				Destroy(gameObject);
	}

	private System.Collections.IEnumerator Flash() {
		light.enabled = true;
		yield return new WaitForSeconds(0.08f);
		light.enabled = false;
	}

	private System.Collections.IEnumerator Play_Audio() {
		Distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		// Pitch falls from 1.0 at the camera to 0.1 at maxDistance along a square-root curve. For
		// example, a quarter of maxDistance gives sqrt 0.5 and pitch 0.55.
		audio.pitch = Mathf.Lerp(1.0f, 0.1f, Mathf.Sqrt(Distance / audio.maxDistance));
		yield return new WaitForSeconds(Distance / 340.29f);
		audio.Play();
		// A lowered pitch plays the clip for longer.
		yield return new WaitForSeconds(audio.clip.length / audio.pitch);
		Flag_Playing = false;
	}

}
