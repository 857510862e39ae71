using UnityEngine;

/// <summary>
/// Once detached from its parent, turns slowly toward the target and removes itself after three
/// seconds.
/// </summary>
public class actioncamera : MonoBehaviour {
	
	public GameObject looktarget;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.parent == null)
		{
			Quaternion targetRotation = Quaternion.LookRotation(looktarget.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 1f);
			// Called every frame while detached, but the object is removed three seconds after the
			// first call.
			Destroy(gameObject, 3.0f);
		}

	}
}
