using UnityEngine;

/// <summary>
/// Holds the health that the bars show: the player's, or in mission 8 the helicopter's.
/// </summary>
public class AS_BulletHiter : MonoBehaviour {

	public static float health = 100.0f;
}
