/*
 * Drives a friendly unit. It picks a random Enemy-tagged object as its target, turns toward it,
 * and moves closer while the distance lies between mindist and maxDistance. It fires bullet
 * prefabs from the cube muzzle at most once per delay seconds. All of this is skipped while
 * GAMEStates.ispauseActive is true.
 */
using UnityEngine;

public class friendmove : MonoBehaviour {
	public Transform target;
	public int moveSpeed;
	public float rotationSpeed;
	public float maxDistance ;
	public float mindist;
	public float temptime;
	public float delay;
	public GameObject bullet;
	
	public Transform cube;
	Transform myTransform;
	void Awake()
	{
		myTransform = transform;
		temptime = Time.time;
	}
	// Use this for initialization
	void Start () {
	
     	
		GameObject[] enemies =  GameObject.FindGameObjectsWithTag("Enemy");
     	
		if(enemies.Length>0)
			target = enemies[Random.Range(0,enemies.Length)].transform;
		
		temptime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(GAMEStates.ispauseActive==false){
			if(target==null)
			{
				GameObject[] enemies =  GameObject.FindGameObjectsWithTag("Enemy");
     	
				// When no enemies remain, the frame ends here with target still null, so the
				// search repeats next frame.
				if(enemies.Length==0)
					return;
				target = enemies[Random.Range(0,enemies.Length)].transform;
			}
		Debug.DrawLine(target.position,myTransform.position, Color.yellow);
		
		myTransform.rotation =  Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
		
		if(Vector3.Distance(target.position,myTransform.position) < maxDistance &&Vector3.Distance(target.position,myTransform.position)>mindist)
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		
		
		// Firing checks only maxDistance, so the unit keeps shooting after it stops moving inside
		// mindist.
		if(Vector3.Distance(target.position,myTransform.position) < maxDistance &&Time.time>temptime+delay )
		{
			temptime=Time.time;
			GameObject newBullet=(GameObject)Instantiate(bullet,cube.transform.position,cube.transform.rotation);
			// Bullets leave at 30 units per second along the muzzle's forward axis.
			newBullet.rigidbody.velocity=cube.transform.TransformDirection(Vector3.forward *30f);
		}
		}
	}
}
