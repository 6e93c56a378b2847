/*
 * Tilts the gun's local X angle by 0.2 degrees per frame as other comes closer or moves away,
 * keeping the angle between 1 and 25.
 */
using UnityEngine;

public class gunmovemnt : MonoBehaviour {
	public Transform other;
	public float olddistance;
	public GameObject gun;
	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
		if(other)
	{
		float distance = Vector3.Distance(other.position, transform.position);
		print("Distance to other: " + distance);
		if(olddistance>distance)
		{
		// Coming closer than last frame raises the angle, so 10 becomes 10.2, and an angle already
		// at 25 stays at 25.
		gun.transform.localEulerAngles=new Vector3(Mathf.Clamp(gun.transform.localEulerAngles.x+0.2f,1,25),0,0);
		}
		else if(olddistance<distance)
		{
			gun.transform.localEulerAngles=new Vector3(Mathf.Clamp(gun.transform.localEulerAngles.x-0.2f,1,25),0,0);
		}
		// The next frame compares against this distance; the first frame compares against the
		// inspector value.
		olddistance=distance;
	}
	}
}
