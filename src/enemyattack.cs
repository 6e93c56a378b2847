/*
 * Handles a projectile's collision. When it hits a collider tagged destroy, Player, PlayerFriend
 * or Enemy, or a collider whose root carries one of the last three tags, it spawns the explosion
 * prefab at the first contact point and destroys itself. Hitting the player lowers that player's
 * health through playerhealth.sethealth. Hitting a friend or an enemy enables that object's enmyAI
 * component.
 */
using UnityEngine;

public class enemyattack : MonoBehaviour {
	public GameObject explosion;
	private GameObject player;
	// Use this for initialization
	void Start () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		print(col.collider.name);
		if(col.collider.tag=="destroy")
		{
			ContactPoint contact = col.contacts[0];
			// FromToRotation turns world up onto the contact normal, so the explosion's up axis
			// points out of the surface; hitting flat ground with normal (0,1,0) gives the
			// identity rotation.
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		if(col.collider.tag=="Player")
		{
			// A hit on the player's own collider calls sethealth, which takes 5 off playerhlth.
			col.collider.gameObject.GetComponent<playerhealth>().sethealth();
			
			ContactPoint contact = col.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		else if(col.collider.transform.root.tag=="Player")
		{
			// Falling back to the root lets hits on the player's child colliders count too; the
			// root object must carry the playerhealth component.
			col.collider.transform.root.gameObject.GetComponent<playerhealth>().sethealth();
			ContactPoint contact = col.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		if(col.collider.tag=="PlayerFriend")
		{
			// If enmyAI was disabled until now, enabling it runs its Start, which resets its
			// timers: the blast child appears about 1 second later and the object is destroyed
			// about 2 seconds later.
			col.collider.gameObject.GetComponent<enmyAI>().enabled=true;
			
			ContactPoint contact = col.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		else if(col.collider.transform.root.tag=="PlayerFriend")
		{
			col.collider.transform.root.gameObject.GetComponent<enmyAI>().enabled=true;
			
			ContactPoint contact = col.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		if(col.collider.tag=="Enemy")
		{
			// Enemies get the same treatment as friends: enabling enmyAI starts their timed blast
			// and removal.
			col.collider.gameObject.GetComponent<enmyAI>().enabled=true;
			
			ContactPoint contact = col.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		else if(col.collider.transform.root.tag=="Enemy")
		{
			col.collider.transform.root.gameObject.GetComponent<enmyAI>().enabled=true;
			
			ContactPoint contact = col.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Instantiate(explosion,pos,rot);
			Destroy(gameObject);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
