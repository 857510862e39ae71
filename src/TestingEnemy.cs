using UnityEngine;

public class TestingEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Clears the shared flag so an earlier shot does not trigger the crouch.
		Gun.hasShot = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only mission 1 reacts.
		if (MISSITIONMANAGER.missionnumber == 1){
			if (Gun.hasShot){
				
				animation.Play("Crouch");
				
			}
		}
		
	}
}
