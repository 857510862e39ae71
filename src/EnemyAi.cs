/*
 * Drives an enemy through a three-state loop in which it runs to a random patrol point, stands and
 * shoots at the player, then crouches in place before picking a new point. Update runs the state
 * branches one after another in a fixed order, so a state set by an earlier branch can run its own
 * branch in the same frame. The branches share the timers, the shot counter and the pointchange
 * flag, and fireray feeds shotfired back into Update's switch to hiding. Each state also sets the
 * animation clip and resizes the BoxCollider to a crouched or standing shape.
 */
using UnityEngine;

public class EnemyAi : MonoBehaviour {


	public enum Status
	{
		firing,
		hiding,
		changeingposition

	};

	public GameObject [] petrolpoints;
	public int currentindex;
	public int previousindex;

	/// <summary>
	/// Set to changeingposition in Start, so every enemy first runs to a patrol point.
	/// </summary>
	public Status cruttentStatus; 
	string currentanimation;


	bool dead;
	/// <summary>
	/// False means a new patrol point still has to be chosen; the hiding branch and the shot limit
	/// clear it so the next changeingposition picks a fresh point.
	/// </summary>
	bool pointchange;
	float timer;
	float timer1;
	float timer2;

	float hidingtimer;

	public string targettag = "Player";

	public GameObject player;

	//enemy firing
	public int shotfired;
	public float firingrate;
	public GameObject firingpositionmain;
	public GameObject firingposition;
	public GameObject bullet;
	public float accuracy;





	void Start () {

		cruttentStatus = Status.changeingposition;


		// The player is found by object name, using targettag, and not by tag.
		player = GameObject.Find (targettag);
		currentanimation = "CrouchRun";
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!dead)
		{
				
			// The branches below only set currentanimation, so a change of clip shows on the next
			// frame's Play.
			animation.Play(currentanimation);


			if(cruttentStatus==Status.changeingposition)
			{
			
			
				if(!pointchange)		
				{
					

					pointchange =true;
					currentanimation="CrouchRun";

					
					// Crouched collider shape; the firing branch swaps in a taller, standing
					// shape.
					gameObject.GetComponent<BoxCollider>().center =new Vector3(0f ,0.5f,0.15f);
					gameObject.GetComponent<BoxCollider>().size =new Vector3(0.63f ,1f,0.79f);

					// Draws until the index differs from the last point used, so the enemy never
					// returns to the point it just left.
					while(currentindex==previousindex)
					{
						
						currentindex=Random.Range(0 ,petrolpoints.Length);
					}
					previousindex=currentindex;



					gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
				}
				
				// Arrival within one unit switches to firing, and the firing branch below then
				// runs in this same frame.
				if(Vector3.Distance(transform.position ,petrolpoints[currentindex].transform.position)<1f)
				{
					
					cruttentStatus=Status.firing;
					
				}
				
				
				
			}
			

			if(cruttentStatus==Status.firing)
			{
				
				gameObject.GetComponent<BoxCollider>().center =new Vector3(0.11f ,0.77f,0.02f);
				gameObject.GetComponent<BoxCollider>().size =new Vector3(0.52f ,1.62f,0.36f);
				
				
				
				currentanimation="StandingFire";
				
				
				
				Vector3 direction = player.transform.position - transform.position;
				// Flattening the direction keeps the turn about the vertical axis, so the enemy
				// does not tilt toward a player above or below it.
				direction.y=0f;
				
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), Time.time*2f);
				
				
				
				
				
				timer+=Time.deltaTime;
				// One shot each time more than firingrate seconds have built up, then the count
				// restarts from zero.
				if(timer>firingrate)
				{
					timer=0;
					fireray();
					
				}
				
				
				
				
				
			}
			
			if(cruttentStatus ==Status.hiding)
			{


				
				currentanimation="Crouch";
				gameObject.GetComponent<BoxCollider>().center =new Vector3(0f ,0.5f,0.15f);
				gameObject.GetComponent<BoxCollider>().size =new Vector3(0.63f ,1f,0.79f);
				
				
				
				
				
				timer1+=Time.deltaTime;
				// The limit is drawn again each frame from 3, 4 or 5, so the enemy leaves cover at
				// the first frame timer1 passes that frame's draw, and always once it passes 5
				// seconds.
				if(timer1>Random.Range(3,6))
				{
					
					timer1=0;
					cruttentStatus =Status.changeingposition;
					
					pointchange=false;
					
				}
				
				
			}
			

			// fireray counts each shot, so the fourth shot ends firing: shotfired reaches 4, is
			// reset, and the enemy hides from the next frame on.
			if(shotfired>3)
			{
					
					shotfired=0;
					
					cruttentStatus =Status.hiding;
				
					
					pointchange=false;

			
	
			}

		






		}
	}

	
	
	
	
	public void fireray()
	{

	
		
		
		
		
		
		
		 shotfired ++ ;



		// Aims the parent muzzle straight at the player, before the random spread is added below.
		firingpositionmain.transform.LookAt (player.transform);

		// Adds a random pitch and yaw, each within plus or minus accuracy degrees; a larger
		// accuracy value gives a wider spread.
		firingposition.transform.Rotate (Random.Range (-accuracy, accuracy), Random.Range (-accuracy, accuracy), 0f);
		
		
		
		Instantiate (bullet, firingposition.transform.position, firingposition.transform.rotation);
		// Clears the spread after the bullet is spawned, so each shot's random offset starts from
		// the same local orientation and does not add to the last one.
		firingposition.transform.localEulerAngles=new Vector3(0f ,0f,0f);
		
		
		
		
	}
}
