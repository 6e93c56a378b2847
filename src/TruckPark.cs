/*
 * When the vehicle enters a Park trigger, it advances the shared vehicle index once for this
 * instance; entering a dethzone reports a failure to the state object.
 */
using UnityEngine;

public class TruckPark : MonoBehaviour {
	
	private int i ;
	public GameManiger gamemanager;

	public GAMEStates states;

	void Start () {
				i = 0;
	}
	
	void OnTriggerEnter(Collider other) 
	{	
		if(other.tag =="Park" && i==0)
			{
			i=1;
				GameManiger.transportno +=1;

			}
		if(other.collider.tag == "dethzone"){
			states.isfailed();
		}
	}
	
	
	void Update()
	{

	}
}
