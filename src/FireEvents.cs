/*
 * Routes clicks on the Fire and Zoom controls to the assigned gun handler's Shoot and Zoom.
 */
using UnityEngine;

public class FireEvents : MonoBehaviour {

	public GunHanddle gunHandle;

	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent){
	
		if(control.name == "Fire"){


			gunHandle.Shoot();


		}
		if(control.name == "Zoom"){
			
			gunHandle.Zoom();
			
			
		}
	}
}
