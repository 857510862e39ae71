using UnityEngine;

public class ScrollScript : MonoBehaviour {





    public dfButton plyButton;

	

	// Use this for initialization
	void Start () {

		// Starts the mission carousel on its first item each time this object starts.
		gameObject.GetComponent<dfCoverflow> ().selectedIndex = 0;
		
		
	}
	
	// Update is called once per frame
	void Update () {

	}



}
