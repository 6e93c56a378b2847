/*
 * Casts two rays from the helicopter each frame. A 10-unit forward ray switches to cam1 at
 * colliders tagged way and to halicam at colliders tagged wayclose. A 4.2-unit downward ray looks
 * at what lies beneath: a dethzone tag calls states.isfailed, and the first helipad-tagged hit
 * adds one to GameManiger.transportno.
 */
using UnityEngine;

public class heliraycast : MonoBehaviour {
	
	RaycastHit hit = new RaycastHit();
	public GameManiger gamemanager;
	public GAMEStates states;
	/// <summary>
	/// i becomes 1 after the first counted landing, so later helipad hits never add again while
	/// this component exists.
	/// </summary>
	int i=0;
	public GameObject cam1;
	public GameObject halicam;
	// Use this for initialization
	void Start () {
		i=0;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		
    	Debug.DrawRay (transform.position, fwd, Color.red);
        if (Physics.Raycast(transform.position, fwd,out hit, 10))
		{
			if(hit.collider.tag=="way")
			{
				halicam.SetActive(false);
				cam1.SetActive(true);
			}
			if(hit.collider.tag=="wayclose")
			{
				halicam.SetActive(true);
				cam1.SetActive(false);
			}
		}
		
		Vector3 down = transform.TransformDirection(Vector3.down);
		
    	Debug.DrawRay (transform.position, down, Color.red);
        if (Physics.Raycast(transform.position, down,out hit, 4.2f))
		{
			// The tag checks below run only for colliders named Terrain or halipad, so name and
			// tag must both match.
			if(hit.collider.name=="Terrain"||hit.collider.name=="halipad")
			{
				
				if(hit.collider.tag=="dethzone")
				{
					states.isfailed();
				}
				if(hit.collider.tag=="helipad" && i==0)
				{
					
					i=1;
					GameManiger.transportno+=1;
				}
				if(hit.collider.tag=="helipad3" && i==0)
				{
					
					i=1;
					GameManiger.transportno+=1;
				}
				if(hit.collider.tag=="helipad4" && i==0)
				{
					
					i=1;
					GameManiger.transportno+=1;
				}
				if(hit.collider.tag=="helipad5" && i==0)
				{
					
					i=1;
					GameManiger.transportno+=1;
				}
				if(hit.collider.tag=="helipad6" && i==0)
				{
					
					i=1;
					GameManiger.transportno+=1;
				}
				
			}
			
		}
	}
}
