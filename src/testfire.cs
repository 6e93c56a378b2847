/*
 * Fires a bullet when the mouse button is released over a collider named fire seen through
 * uicamera. It launches the rigidbody prefab forward at 20 units per second and plays the fire
 * clip. Nothing happens while paused.
 */
using UnityEngine;

public class testfire : MonoBehaviour {
	RaycastHit hit;
	Ray ray;
	public Camera uicamera;
	public Rigidbody bullet;
	public AudioClip fire;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GAMEStates.ispauseActive==false){
			ray=uicamera.ScreenPointToRay(Input.mousePosition);
		// The raycast runs every frame, but GetMouseButtonUp is true only on the frame the button
		// is released.
		if(Physics.Raycast(ray,out hit) && Input.GetMouseButtonUp(0) )
		{
			if(hit.collider.name=="fire")
			{
				print("ssss");
			Rigidbody instansiatebullet;
            instansiatebullet = Instantiate(bullet,transform.position, transform.rotation) as Rigidbody;
            // Give the bullet velocity
            instansiatebullet.velocity = transform.TransformDirection(Vector3.forward * 20f);
			audio.PlayOneShot(fire);
			}
		}
		}
		
	}
}
