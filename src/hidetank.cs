using UnityEngine;

public class hidetank : MonoBehaviour {
	public GameObject  HideTank;
	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.collider.tag=="hide")
		{
			print("name");
			HideTank.gameObject.SetActive(false);
			
		}
		if(col.collider.name=="showtankcube")
		{
		HideTank.gameObject.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
