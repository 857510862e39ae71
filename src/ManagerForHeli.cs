/*
 * Shows helicopter health: the shared health value is reset to 100 at start and copied into the
 * progress bar and the log every frame.
 */
using UnityEngine;

public class ManagerForHeli : MonoBehaviour
{
	public	dfProgressBar hBar;

	public static bool guienabled=true;
	public static bool guienable1=true;
	private void Start()
	{
		AS_BulletHiter.health=100f;

	}

	private void Update()
	{
		hBar.Value= AS_BulletHiter.health;
		Debug.Log ("Heli health :    "+ hBar.Value);
	}
}
