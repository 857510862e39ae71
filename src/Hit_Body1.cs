using UnityEngine;

/// <summary>
/// A body that the player's bullet can hit: a soldier, or the truck in mission 6. The first hit counts
/// one kill; after it the body takes no more hits and its soldier stops moving and firing.
/// </summary>
public class Hit_Body1 : MonoBehaviour {

	bool hit = false;

	void OnCollisionEnter(Collision obj){

		if(hit || obj.gameObject.GetComponent<Bullet>() == null)
			return;

		hit = true;
		MISSITIONMANAGER.enemykilled++;
		GetComponent<BoxCollider>().enabled = false;

		if(GetComponent<NWEEMENYAI>() != null)
			GetComponent<NWEEMENYAI>().enabled = false;
		if(GetComponent<EnemyAi>() != null)
			GetComponent<EnemyAi>().enabled = false;
		if(GetComponent<NavMeshAgent>() != null)
			GetComponent<NavMeshAgent>().enabled = false;
	}
}
