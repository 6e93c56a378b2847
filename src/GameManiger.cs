/*
 * Walks the player through a sequence of vehicles by index. TruckPark raises the static
 * transportno, and Update reacts once for each new value. It enables the current vehicle's
 * controls, camera and park zone and disables those of the previous one. When the index reaches
 * the number of cameras, it reports completion to the state object.
 */
using UnityEngine;

public class GameManiger : MonoBehaviour {
	
	public GameObject[] transports;
	public GameObject[] camras;
	public GameObject[] parks;
	public static int transportno;
	public int totaltransports;
	public GameObject helecontorls;
	public GameObject truckcontrols;
	public GAMEStates states;
	private int stop;
	// Use this for initialization
	void Start () {

		// The count comes from the camera array, so transports and parks need at least as many
		// entries for every index to be valid.
		totaltransports = camras.Length;

		transportno = 0;
		// Starting stop at -1 makes the first Update handle index 0.
		stop = -1;
	}
	
	// Update is called once per frame
	void Update () {
		if (transportno > stop) {
						
			stop = transportno;

			print(transportno);
			if(totaltransports== transportno){
				print("finish");
				states.isfinish();
			}
			else{
				// Vehicles tagged Player have their driving, steering and parking scripts enabled
				// and their physics made non-kinematic.
				if(transports[transportno].tag == "Player"){
					transports[transportno].SetActive(true);
					transports[transportno].GetComponent<CarController>().enabled = true;
					transports[transportno].GetComponent<Rotation>().enabled = true;
					transports[transportno].GetComponent<TruckPark>().enabled = true;
					transports[transportno].GetComponent<Rigidbody>().isKinematic = false;
				}
				// For a helicopter, the truck control panel is swapped for the helicopter one; the
				// swap back happens when the next index is handled.
				if(transports[transportno].tag == "helecopter"){
					truckcontrols.SetActive(false);
					helecontorls.SetActive(true);
				}

				camras[transportno].SetActive(true);
				parks [transportno].SetActive(true);

				// Only the immediately previous vehicle is shut down, so the index is expected to
				// rise by one at a time.
				if(transportno >0){
					camras[transportno-1].SetActive(false);
					parks [transportno-1].SetActive(false);
					if(transports[transportno-1].tag == "Player"){
						transports[transportno-1].GetComponent<CarController>().enabled = false;
						transports[transportno-1].GetComponent<Rotation>().enabled = false;
						transports[transportno-1].GetComponent<TruckPark>().enabled = false;
						transports[transportno-1].GetComponent<Rigidbody>().isKinematic = true;
					}
					if(transports[transportno-1].tag == "helecopter"){
						truckcontrols.SetActive(true);
						helecontorls.SetActive(false);
					}
				}
			}
		}


	}
}
