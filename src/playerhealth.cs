/*
 * Holds player health, which starts at 100 and drops 5 per sethealth call; it calls
 * states.isfailed at zero or inside a dethzone.
 */
using UnityEngine;

public class playerhealth : MonoBehaviour {

	// Use this for initialization
	public int playerhlth;
	public int playerfrndhlth;
	public GAMEStates states;
	public Transform helthtxt;
	float ph;
	void Start () {
		playerhlth=100;
	}
	
	// Update is called once per frame
	void Update () {
		// Copying to a float avoids integer division in the bar scale: health 45 gives a scale of
		// 0.45.
		ph=playerhlth;
		if(playerhlth<=0)
		{
			states.isfailed();
		}
		helthtxt.localScale=new Vector3(ph/100,1,1);
	}
	void OnTriggerEnter(Collider other)
	{if(other.collider.tag=="dethzone")
		{
			states.isfailed();
		}
	}
	public void sethealth()
	{
		playerhlth-=5;
	}
}
