/*
 * Runs an enemy through eight states: moving to a random point and firing, walking patrol points
 * in order, patrolling with a timed stop, standing idle, holding a captive, running to a hiding
 * point, firing, and crouching. Update tests each state in a fixed order, so a state set by an
 * earlier branch can run its own branch in the same frame. The NavMeshAgent is turned off by the
 * idle and paused-patrol states and turned back on by each moving state. The first object tagged
 * Bullet seen in the scene starts a coroutine that, one second later, sends the enemy to its
 * hiding point whatever state it is in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NWEEMENYAI : MonoBehaviour {



	public enum Status
	{
		firing,
		hiding,
		changeingposition,
		idel,
		runtohide,
		petrol,
		holdingcaptive,
		relaxedpetrol

	};

	public GameObject [] petrolpoints;
	public int currentindex;
	public int previousindex;

	public Status cruttentStatus; 
	string currentanimation;

	public string targettag;

	bool dead;
	bool pointchange;
	float timer;
	float timer1;
	float timer2;

	float hidingtimer;

	public GameObject player;

	public GameObject hidingpoint;

	/// <summary>
	/// True while a relaxed patrol is stopped at point 1; ideltimer counts the stop against
	/// standwhilepetroltime.
	/// </summary>
	public bool flag2;
	public float ideltimer;
	public float standwhilepetroltime;
	/// <summary>
	/// Set once the bullet check has started its coroutine; it is not cleared anywhere in this
	/// class, so that check fires at most once.
	/// </summary>
	public bool flag;

	//enemy firing
	public int shotfired;
	public float firingrate;
	public GameObject firingpositionmain;
	public GameObject firingposition;
	public GameObject bullet;
	public float accuracy;













	void Start () {

        player = GameObject.FindGameObjectWithTag (targettag);


		// An object named exactly "commander" uses its own walk and sprint clips; every other
		// enemy uses the crouch and relaxed clips.
		if (transform.name == "commander")
			currentanimation = "Move_Walk225";
		else
			currentanimation = "CrouchRun";


		// The patrol branches only set a new destination on arrival at a point, so the first
		// destination has to be set here.
		if((cruttentStatus ==Status.petrol)||(cruttentStatus ==Status.relaxedpetrol))
		{
			
			gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
		}



		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!dead)
		{
		animation.Play(currentanimation);


			if(cruttentStatus==Status.changeingposition)
			{
			
			// Turned back on here because the idle and paused-patrol states turn the agent off.
			gameObject.GetComponent<NavMeshAgent>().enabled =true;

			if(!pointchange)		
			{
		

				pointchange =true;
					currentanimation="CrouchRun";


					gameObject.GetComponent<BoxCollider>().center =new Vector3(0f ,0.5f,0.15f);
					gameObject.GetComponent<BoxCollider>().size =new Vector3(0.63f ,1f,0.79f);

				// Picks a point other than the previous one, where there is another to pick.
				while(currentindex==previousindex && petrolpoints.Length>1)
				{
			
					currentindex=Random.Range(0 ,petrolpoints.Length);
				}
				previousindex=currentindex;
			    

				gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
				}

		// Arriving within one unit switches to firing, which then runs in this same frame.
		if(Vector3.Distance(transform.position ,petrolpoints[currentindex].transform.position)<1f)
			{
					
					cruttentStatus=Status.firing;

				}



			}



		
		if(cruttentStatus==Status.petrol)
		{

			gameObject.GetComponent<NavMeshAgent>().enabled =true;
				if (transform.name == "commander")
					currentanimation="Move_Walk225";
				else
					currentanimation="RelaxedWalk";

			gameObject.GetComponent<NavMeshAgent>().speed =1f;

			if(Vector3.Distance(transform.position ,petrolpoints[currentindex].transform.position)<1f)
			{
				// Walks the points in order and wraps around: with 3 points, index 2 goes to 3,
				// which resets to 0.
				currentindex ++;
			
				if(currentindex>=petrolpoints.Length)
					currentindex =0;

				gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
			
			}
		




		}
			if(cruttentStatus==Status.relaxedpetrol)
			{
				if(Vector3.Distance(transform.position ,petrolpoints[currentindex].transform.position)<1f)
				{
					// Only point 1 is a stop: the agent is turned off and the idle clip plays, but
					// the index still advances, so the walk resumes toward the next point.
					if(currentindex==1)
					{
						currentanimation="Idle";
						gameObject.GetComponent<NavMeshAgent>().enabled =false;
						flag2=true;
					}
					else
					{
						currentanimation="RelaxedWalk";
						}
					
					currentindex ++;
					
					if(currentindex>=petrolpoints.Length)
						currentindex =0;
					
					// Skipped while stopped at point 1; the pause branch below sets the
					// destination once the agent is on again.
					if(gameObject.GetComponent<NavMeshAgent>().enabled)
					gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
					
				}
				
				if(flag2)
				{
					
					ideltimer +=Time.deltaTime;
					// Once the stop has lasted standwhilepetroltime seconds, the agent is turned
					// back on and the walk goes on toward the index already advanced on arrival.
					if(ideltimer>=standwhilepetroltime)
					{
						
						ideltimer=0;
						gameObject.GetComponent<NavMeshAgent>().enabled =true;
						flag2=false;
						currentanimation="RelaxedWalk";
						if(gameObject.GetComponent<NavMeshAgent>().enabled)
							gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
						
					}
				}
				
			}


			if(cruttentStatus==Status.idel)
			{
				currentanimation="Idle";
				gameObject.GetComponent<NavMeshAgent>().enabled=false;

			}
		
		if(cruttentStatus==Status.holdingcaptive)
		{


			// Only the clip is changed; the agent is left in whatever state it was in.
			currentanimation="Standing";


		}


			
			if(cruttentStatus ==Status.runtohide)
			{
		
				gameObject.GetComponent<NavMeshAgent>().enabled =true;


				if (transform.name == "commander") {
					currentanimation="Move_Sprint450";
					gameObject.GetComponent<NavMeshAgent>().speed =5f;
				} else {
					currentanimation="CrouchRun";
					gameObject.GetComponent<NavMeshAgent>().speed =3f;
				}


				gameObject.GetComponent<BoxCollider>().center =new Vector3(0f ,0.5f,0.15f);
				gameObject.GetComponent<BoxCollider>().size =new Vector3(0.63f ,1f,0.79f);






				// The destination is set again every frame. Within one unit of the hiding point
				// the enemy switches to firing.
				gameObject.GetComponent<NavMeshAgent>().SetDestination(hidingpoint.transform.position);
				if(Vector3.Distance(transform.position,hidingpoint.transform.position)<1f)
				{
						cruttentStatus =Status.firing;


				}



			}

			
			if(cruttentStatus ==Status.firing)
			{
				
				gameObject.GetComponent<BoxCollider>().center =new Vector3(0.11f ,0.77f,0.02f);
				gameObject.GetComponent<BoxCollider>().size =new Vector3(0.52f ,1.62f,0.36f);



				currentanimation="StandingFire";
				
				
				
				Vector3 direction = player.transform.position - transform.position;
				direction.y=0f;
				
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), Time.time*2f);
				
				
				
				
				
				timer+=Time.deltaTime;
				// The interval is drawn again each frame from 6 to 9 whole seconds, so a shot
				// comes at the first frame timer passes that frame's draw, and always once it
				// passes 9 seconds.
				if(timer>Random.Range(6,10))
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
				
				// Plays the source while hiding, starting it again only once it has finished.
				if(gameObject.GetComponent<AudioSource>()!=null && !audio.isPlaying)
				{
					audio.Play();
				}
				// After more than 4 or 5 seconds, drawn again each frame, the enemy stands up and
				// goes back to firing from the same place.
				if(timer1>Random.Range(4,6))
				{
					
					timer1=0;
					cruttentStatus =Status.firing;
					
					pointchange=false;
					
				}
				
				
			}
			

			// fireray counts shots, so the fourth shot sends the enemy into hiding and the count
			// starts again.
			if(shotfired>3)
			{
				shotfired=0;
				cruttentStatus =Status.hiding;

				pointchange=false;
			}


			// Any object in the scene tagged Bullet sets this off.
			if((GameObject.FindGameObjectWithTag("Bullet")!=null)&&(!flag))
			{

				StartCoroutine(delaytochangestate());
				flag=true;
			}






		}
	}




	IEnumerator delaytochangestate()
	{
			yield return new WaitForSeconds(1f);
			// Overrides whatever state is current after one second of scaled game time, so this
			// waits longer while time is slowed and does not finish while time is stopped.
			cruttentStatus =Status.runtohide;
	
	
	
	
	}


	public void fireray()
	{
		
		
		
		
		// Counted here and read by Update's shot limit.
		shotfired ++ ;
		
		
		
		firingpositionmain.transform.LookAt (player.transform);
		
		firingposition.transform.Rotate (Random.Range (-accuracy, accuracy), Random.Range (-accuracy, accuracy), 0f);
		
		
		Instantiate (bullet, firingposition.transform.position, firingposition.transform.rotation);
		// Clears the random spread after spawning, so the next shot's offset does not add to this
		// one.
		firingposition.transform.localEulerAngles=new Vector3(0f ,0f,0f);
		
		
		
		
	}

}
