/*
 * Counts down a level timer picked by enemy count, shows it as minutes:seconds:hundredths, and
 * calls GAMEStates.isfailed once it runs out.
 */
using UnityEngine;

public class timerscript : MonoBehaviour {
	public  TextMesh timetext;
	// Use this for initialization
	public  float time ;
	public float[] times = new float[] {200,250,300,250,300,310,350,380,400,410};
	void Start () {
		
		// Enemy counts 3, 5, 7 map to indexes 0, 1, 2; seven enemies give 300 seconds.
		time=times[(LevelsScript.totalenemies-3)/2];
	}
	
	// Update is called once per frame
	void Update () {
		if(GAMEStates.ispauseActive==false){
		time -= Time.deltaTime;
		int round=(int)time;
		int minutes = round / 60;
	    int seconds = round % 60;
	    // The third field shows hundredths: 125.5 seconds displays as 02:05:50.
	    int milliseconds = (int)(time*100) % 100;
		if(time>0)
		{
		timetext.text = string.Format("{0:00}:{1:00}:{2:00}",minutes, seconds, milliseconds);
		}else {
			gameObject.GetComponent<GAMEStates>().isfailed();
		}
		}
	}
}
