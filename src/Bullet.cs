using UnityEngine;

public class Bullet : MonoBehaviour {


	public float force;
	public float targettime;
	
	public GameObject camera;
	
	public static bool BulletCollided  = false;
	void Start () {
		
		 
		
		rigidbody.AddForce(transform.forward * force);
		// Puts the camera at a random x and y within 100 units of the bullet and keeps its z.
		camera.transform.position = new Vector3(Random.Range(transform.position.x-100,transform.position.x+100),Random.Range(transform.position.y-100,transform.position.y+100),camera.transform.position.z);
		targettime = 0.3f;
		Destroy(this.gameObject,5f);
	}
	
	// Update is called once per frame
	void Update () {
		
		 // With t equal to 1, Lerp returns targettime, so slow motion is forced every frame.
		 Time.timeScale = Mathf.Lerp(Time.timeScale, targettime,1f);
		
		Debug.Log(Time.timeScale);
	}
	
	void OnCollisionEnter(Collision obj){
		
		BulletCollided = true;
		
	
		// Detach first so the camera is not destroyed along with the bullet if it is parented to
		// it.
		camera.transform.parent = null;
		camera.GetComponent<actioncamera>().looktarget = obj.gameObject;
		
		
		
		Time.timeScale = 1f;
		Destroy(this.gameObject);
	}

	// A bullet that hits nothing goes by its timer; normal time comes back with it.
	void OnDestroy(){
		Time.timeScale = 1f;
	}
	
}
