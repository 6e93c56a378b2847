/*
 * Steers a unit toward a randomly chosen PlayerFriend (target) and toward the player (targit1). It
 * turns smoothly toward each one and moves closer while the distance lies between mindist and
 * maxDistance. It fires bullet prefabs from the cube muzzle at most once per delay seconds. The
 * target block runs only while GAMEStates.ispauseActive is false; the targit1 block runs
 * afterwards regardless of pause. Both blocks share the temptime cooldown, and when both targets
 * exist the turn toward the player builds on the turn toward the friend.
 */
using UnityEngine;

public class enemymove : MonoBehaviour {
	public Transform target;
	public Transform targit1;
	public int moveSpeed;
	public float rotationSpeed;
	public float maxDistance ;
	public float mindist;
	public float temptime;
	public float delay;
	public GameObject bullet;
	
	public Transform cube;
	bool isactive;
	Transform myTransform;
	void Awake()
	{
		myTransform = transform;
		temptime = Time.time;
	}
	// Use this for initialization
	void Start () {
		
		GameObject[] friends = GameObject.FindGameObjectsWithTag("PlayerFriend");
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		// If no PlayerFriend exists, target stays unset and Update tries again each frame.
		if(friends.Length>0)
			target = friends[Random.Range(0,friends.Length)].transform;
		targit1=player.transform;
		temptime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(GAMEStates.ispauseActive==false){
			// Unity's overloaded equality makes a destroyed target compare equal to null, so a
			// friend that has been killed is replaced by a new random pick here.
			if(target==null)
			{
				GameObject[] friends = GameObject.FindGameObjectsWithTag("PlayerFriend");
     	
				if(friends.Length>0)
					target = friends[Random.Range(0,friends.Length)].transform;
			}
			if(target)
			{
			Debug.DrawLine(target.position,myTransform.position, Color.yellow);
			
			// Slerp by rotationSpeed*deltaTime covers that fraction of the remaining angle each
			// frame; with rotationSpeed 2 at 50 fps, the unit turns 4% of the way per frame.
			myTransform.rotation =  Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
			
			// Movement follows the unit's own forward axis, so it closes in only as far as the
			// turn allows, and it stops inside mindist or beyond maxDistance.
			if(Vector3.Distance(target.position,myTransform.position) < maxDistance &&Vector3.Distance(target.position,myTransform.position)>mindist)
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
			
			// With delay 2 and a shot at time 10.0, the next shot is allowed after 12.0; a shot
			// here also holds back the player block below for that frame.
			if(Vector3.Distance(target.position,myTransform.position) < maxDistance &&Time.time>temptime+delay )
			{
				temptime=Time.time;
				GameObject newBullet=(GameObject)Instantiate(bullet,cube.transform.position,cube.transform.rotation);
				newBullet.rigidbody.velocity=cube.transform.TransformDirection(Vector3.forward *30f);
			}
			}
		}
		
		// This block sits outside the pause check, so it aims, moves and fires even while paused.
		if(targit1)
		{
			Debug.DrawLine(targit1.position,myTransform.position, Color.yellow);
			
			myTransform.rotation =  Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targit1.position - myTransform.position),rotationSpeed * Time.deltaTime);
			
			if(Vector3.Distance(targit1.position,myTransform.position) < maxDistance &&Vector3.Distance(targit1.position,myTransform.position)>mindist)
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
			
			if(Vector3.Distance(targit1.position,myTransform.position) < maxDistance &&Time.time>temptime+delay )
			{
				temptime=Time.time;
				GameObject newBullet=(GameObject)Instantiate(bullet,cube.transform.position,cube.transform.rotation);
				newBullet.rigidbody.velocity=cube.transform.TransformDirection(Vector3.forward *30f);
			}
		}
	}
}
