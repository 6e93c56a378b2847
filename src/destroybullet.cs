/*
 * Handles a bullet's collisions by the tag or name of the collider it hit. A collider tagged
 * destroy gets an explosion at the first contact point. An enemy tank or friendly unit, matched by
 * exact name or by a "(Clone)" suffix, has its enmyAI enabled, its BoxCollider disabled and a fire
 * effect attached. Each of these cases destroys the bullet, and only enemy hits raise the static
 * kill count that GAMEStates checks for completion.
 */
using UnityEngine;

public class destroybullet : MonoBehaviour {

	public Transform explosion; 
	public Transform fire2;
	void Start()
	{


	}

	void OnCollisionEnter(Collision collision)
	{
		// Prints the name of every collider hit, including those that match no case.
		print (collision.collider.name);
				if (collision.collider.tag == "destroy") {
						ContactPoint contact = collision.contacts [0];
						// Maps the effect's up axis onto the surface normal, so it points out of
						// the surface that was hit.
						Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
						Vector3 pos = contact.point;
						Instantiate (explosion, pos, rot);
						Destroy (gameObject);
				}  
		else if (collision.collider.name =="insenemytank(Clone)" || collision.collider.name =="insenemytank" || collision.collider.name =="insenemytank(Clone)(Clone)" || collision.collider.name =="insenemytank(Clone)(Clone)(Clone)"||collision.collider.transform.root.name =="insenemytank(Clone)") {

			// Uses the hit object when its own name matches; otherwise the case was reached
			// through its root's name, so the root is changed.
			if(collision.collider.name =="insenemytank(Clone)" || collision.collider.name =="insenemytank" || collision.collider.name =="insenemytank(Clone)(Clone)" || collision.collider.name =="insenemytank(Clone)(Clone)(Clone)"){
				collision.collider.gameObject.GetComponent<enmyAI>().enabled = true;
				collision.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else{
				collision.collider.transform.root.gameObject.GetComponent<enmyAI>().enabled = true;
				collision.collider.transform.root.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			ContactPoint contact = collision.contacts [0];
			Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Transform fire = (Transform)Instantiate (fire2, pos, rot);

			// Parenting keeps the fire attached to the hit collider as it moves.
			fire.parent = collision.collider.transform;
			Destroy (gameObject);
			// Destroy is deferred to the end of the frame, so this increment still runs after it.
			GAMEStates.killedEnimies++;
				}
		else if (collision.collider.name =="insPlayerfriend(Clone)" || collision.collider.name =="insPlayerfriend"){

			if(collision.collider.name =="insPlayerfriend(Clone)" || collision.collider.name =="insPlayerfriend"){
				collision.collider.gameObject.GetComponent<enmyAI>().enabled = true;
				collision.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else{
				collision.collider.transform.root.gameObject.GetComponent<enmyAI>().enabled = true;
				collision.collider.transform.root.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			ContactPoint contact = collision.contacts [0];
			Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Transform fire = (Transform)Instantiate (fire2, pos, rot);
			
			fire.parent = collision.collider.transform;
			Destroy (gameObject);
				}	
	}
	// Update is called once per frame
	void Update () {

	}
}
