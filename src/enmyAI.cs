/*
 * Once enabled, activates its child named blast about 1 second after Start and destroys its
 * GameObject after about 2; both checks are skipped while paused.
 */
using UnityEngine;

public class enmyAI : MonoBehaviour {
	int i=0;
	public float blastdelay;
	public float destroydelay;
	
	public float ttime;
	public float time1;
	// Use this for initialization
	void Start () {
		ttime=Time.time;
		time1=Time.time;
		
	}
	void Awake()
	{
		blastdelay=1f;
		destroydelay=2f;
		
		ttime=Time.time;
		time1=Time.time;
		
		
	}
	// Update is called once per frame
	void Update () {
		if(GAMEStates.ispauseActive==false){
		if(Time.time>ttime+blastdelay)
		{
			
			transform.FindChild("blast").gameObject.SetActive(true);
			ttime=Time.time;
			// Pushing ttime 10 seconds ahead stops the blast from being activated again before the
			// object is destroyed.
			ttime+=10;
		}
		if(Time.time>time1+destroydelay)
			Destroy(gameObject);
		}
	}
}
