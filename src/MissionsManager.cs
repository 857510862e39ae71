using UnityEngine;

/// <summary>
/// Holds the menu panels and a static flag that other scripts set when a mission is restarted or
/// advanced.
/// </summary>
public class MissionsManager : MonoBehaviour {


	public dfPanel mainMenuPanel;
	public dfPanel  selectMissionPanel;
	public dfPanel briefPanel;

	/// <summary>
	/// Static, so the value survives scene loads until something assigns it again.
	/// </summary>
	public static bool missionPassed= false;

	// Use this for initialization


	void Start () {

	


	}

	// Update is called once per frame
	void Update () {
	


	}
}
