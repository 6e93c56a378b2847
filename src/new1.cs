/*
 * Starts the TweenRotation components on heli and heli2 when a helicollider or helicollider2
 * trigger is entered, and their TweenRotation1 components when a Park trigger is entered.
 */
using UnityEngine;

public class new1 : MonoBehaviour {
  public GameObject heli;
	public GameObject heli2;
	public GameObject parntnull;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.collider.tag=="helicollider")
		{
		print("finish");  

				heli.GetComponent<TweenRotation>().enabled=true;
			heli2.GetComponent<TweenRotation>().enabled=true;
				
				
				
		}
		if(col.collider.tag=="helicollider2")
		{
		print("finish");  

				heli.GetComponent<TweenRotation>().enabled=true;
			heli2.GetComponent<TweenRotation>().enabled=true;
				// helicollider2 also detaches parntnull from its parent; it keeps its world
				// position and no longer follows its former parent.
				parntnull.transform.parent=null;
				
				
		}
		if(col.collider.tag=="Park")
		{
		
				heli.GetComponent<TweenRotation1>().enabled=true;
			heli2.GetComponent<TweenRotation1>().enabled=true;
				
				
				
		}
	}
}
