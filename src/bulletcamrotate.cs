using UnityEngine;

/// <summary>
/// Orbiting camera that circles the parent's first child while enabled and still parented.
/// </summary>
public class bulletcamrotate : MonoBehaviour {



	public GameObject obj;
	// Use this for initialization
	void Start () {
		// Assumes the object it orbits is the parent's first child.
		obj=	transform.parent.GetChild(0).gameObject;
	
		// Random starting angle so each run views from a different side.
		transform.RotateAround(obj.transform.position , Vector3.up ,Random.Range(0,360));
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(GetComponent<Camera>().enabled && transform.parent !=null)
		{
			transform.LookAt(obj.transform);
			
			// Slow orbit of 0.4 degrees per frame, so the speed depends on the frame rate.
			transform.RotateAround(obj.transform.position , Vector3.up ,-0.4f);
			
		}
	
	}
}
