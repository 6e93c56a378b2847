/*
 * Moves the object forward one unit per second and casts a 10-unit forward ray; a hit tagged
 * "c2hardel" switches from c2 to maincam1. A second, 3-unit ray turns the object 180° on hitting
 * "bond".
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	public GameObject maincam1,c2;

	void Update()
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (transform.position, fwd, Color.red);
		if (Physics.Raycast (transform.position, fwd, out hit, 10)) {
			if(hit.collider.tag=="c2hardel")
			{
			maincam1.SetActive(true);
			c2.SetActive(false);
			}
		
		}
		
		transform.Translate (0, 0, 1 * Time.deltaTime);
		
		
		
		// Subtracting Vector3.down raises the ray origin by one unit.
		if (Physics.Raycast (transform.position-Vector3.down, fwd, out hit, 3)) {
			if(hit.collider.name=="bond")
			{
			
				// Subtracting 180 from yaw reverses the heading while keeping pitch and roll.
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 
				                                         transform.localEulerAngles.y-180, 
				                                         transform.localEulerAngles.z);
			}
			Debug.DrawLine (transform.position-Vector3.down, hit.point, Color.red);
		}

	}
}
