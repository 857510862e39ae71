using UnityEngine;

/// <summary>
/// The player's rifle, on the object that holds MISSITIONMANAGER and TimeEvents. Shoot fires the
/// bullet prefab from the main camera along its view; Zoom raises or lowers the scope.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject bullet;
	public float zoomedView = 20f;
	public float normalView = 60f;

	public void Shoot(){

		// The gun is off once a mission has ended, until a restart turns it on again.
		if(!Gamemanager.gunEnabled)
			return;

		Transform view = Camera.main.transform;
		Instantiate(bullet, view.position, view.rotation);
		MISSITIONMANAGER.bulletfired++;
		Gun.hasShot = true;
	}

	public void Zoom(){

		Gun.isZooming = !Gun.isZooming;
		Camera.main.fieldOfView = Gun.isZooming ? zoomedView : normalView;
	}
}
