/*
 * Slides an animated object along local -x at the Animator's speed parameter times five per
 * second, and jumps it 150 units along world x when a short forward ray hits something tagged
 * bond.
 */
using UnityEngine;

public class Exampleclass2 : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	
	
	void Update () {
		// Subtracting Vector3.down starts the ray one unit above the object, and the ray only
		// reaches 2 units.
		if (Physics.Raycast (transform.position- Vector3.down, transform.forward,out hit, 2)){
			if(hit.collider.tag=="bond"){
				transform.position = new Vector3 (transform.position.x+150,transform.position.y,transform.position.z);
			}
			Debug.DrawLine (transform.position- Vector3.down, hit.point, Color.red);
		}
		
	}
	
	void OnAnimatorMove(){
		Animator anim = GetComponent<Animator>();
		if(anim)
		{
			Vector3 newPostion = transform.localPosition;
			newPostion.x -= anim.GetFloat("speed") * Time.deltaTime*5;
			transform.localPosition = newPostion;
		}
	}
}
