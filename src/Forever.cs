using UnityEngine;

public class Forever : MonoBehaviour {

	public static Forever newf;

	void Awake(){
		if (newf) {
			Destroy(this.gameObject);
		}
		else{
			newf = this;
			DontDestroyOnLoad(this.transform.gameObject);
		}
	}


	void Start () {
	
	}
	

	void Update () {
	
	}
}
