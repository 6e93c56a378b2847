using UnityEngine;

public class lookplayer : MonoBehaviour {
public Transform target;
public float speed;

	// Update is called once per frame
	void Update () {
		Vector3 relativePos = target.position - transform.position;
		float step=speed*Time.deltaTime;
 
        Vector3 newDir = Vector3.RotateTowards(transform.forward, relativePos, step, 0.0F);
        Debug.DrawRay(transform.position, newDir, Color.red);

        // Rotate our transform a step closer to the target.
        transform.rotation = Quaternion.LookRotation(newDir);
		
		 
	}
}
