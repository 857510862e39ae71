using UnityEngine;

/// <summary>
/// Shared state of the player's rifle: whether a shot has been fired and whether the scope is up.
/// </summary>
public class Gun : MonoBehaviour {

	public static bool hasShot = false;
	public static bool isZooming = false;
}
