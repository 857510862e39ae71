using UnityEngine;

public class deattachparrents : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Detaches at start so this object no longer follows its parent.
		transform.parent =null;
	}
}
