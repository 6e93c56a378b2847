/*
 * Drives the level select screen. Start reveals the levels that are already unlocked. Update
 * ray-casts from the mouse: a press grays the button that was hit, and a release clears it, sets
 * the static enemy count for the chosen level, changes scene for the back button and level
 * buttons, and shows the loading child.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

	public GameObject[] levels;
	Ray ray;
	RaycastHit hit;
	public static int totalenemies;

	void Start () {

		// The stored index is inclusive: 0 opens levels[0] only, so levels needs more entries than
		// the stored value.
		int diff = PlayerPrefs.GetInt ("opl");

		for (int i=0; i<=diff; i++) {
			
			levels[i].GetComponent<SpriteRenderer>().color = Color.clear;
			levels[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel ("ManuScene");
		}


		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {

			if(Input.GetMouseButtonUp(0)){
				ButtonSelector(hit.collider.name,false);


				// Level n gets 2n + 1 enemies, for example "4" gives 9, which GAMEStates maps back
				// with (9 - 1) / 2 = 4.
				if(hit.collider.name =="1"){
					totalenemies = 3;
				}
				if(hit.collider.name =="2"){
					totalenemies = 5;
				}
				if(hit.collider.name =="3"){
					totalenemies = 7;
				}
				if(hit.collider.name =="4"){
					totalenemies = 9;
				}
				if(hit.collider.name =="5"){
					totalenemies = 11;
				}
				if(hit.collider.name =="6"){
					totalenemies = 13;
				}
				if(hit.collider.name =="7"){
					totalenemies = 15;
				}
				if(hit.collider.name =="8"){
					totalenemies = 17;
				}
				if(hit.collider.name =="9"){
					totalenemies = 19;
				}
				if(hit.collider.name =="10"){
					totalenemies = 21;
				}
				if(hit.collider.name =="back"){
					Application.LoadLevel ("ManuScene");
				}
				if(hit.collider.tag=="levels"){
					Application.LoadLevel ("Level 1");
				}


				// This runs for every release over any collider, not only after a scene change.
				transform.FindChild("bg").gameObject.SetActive(false);
				transform.FindChild("loading").gameObject.SetActive(true);
			}
			if(Input.GetMouseButtonDown(0)){
				ButtonSelector(hit.collider.name,true);
			}

		}


	}


	void ButtonSelector(string buttonName,bool pressed){
		// Looks the button up again by the collider's name, so that name must identify one object
		// in the scene.
		SpriteRenderer sprite = GameObject.Find (buttonName).GetComponent<SpriteRenderer>();
		if(pressed){
			sprite.color = Color.gray;
		}
		else{
			sprite.color = Color.clear;
		}

	}
}
