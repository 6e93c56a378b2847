/*
 * Keeps the first instance alive across scene loads and destroys the GameObject of any later copy
 * in Awake.
 */
using UnityEngine;

public class Forever : MonoBehaviour {

	public static Forever instance;

	void Awake(){
		if (instance) {
			Destroy(this.gameObject);
		}
		else{
			instance = this;
			DontDestroyOnLoad(this.transform.gameObject);
		}
	}


	void Start () {
	
	}
	

	void Update () {
	
	}
}
