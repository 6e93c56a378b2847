/*
 * Runs a level's pause, fail and complete flow. isfailed and isfinish start a frame counter only
 * while it is idle. When the delay ends, the matching panel is shown and the static pause flag is
 * set, which Update turns into a frozen time scale and muted audio. The kill count is static so
 * other scripts can raise it, and both counts are written to text meshes every frame.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour {

	public GameObject failed;
	public GameObject pause;
	public GameObject complete;
	public GameObject butttons;
	public GameObject loading;
	public static bool ispauseActive;
	public static int killedEnimies;
	public TextMesh killedenemytext;
	public TextMesh totalenemytext;
	bool isfail;
	bool iscom;



	private int counter;

	void Start () {
		counter =0;
		killedEnimies = 0;
	}
	
	void Update () {

		// Completion is detected by equality with the count chosen on the level select screen.
		if(LevelsScript.totalenemies == killedEnimies){
			isfinish ();
		}

		// A counter started at 1 reaches 80 after 79 more Updates, so the result panel appears
		// with that delay.
		if(counter >0){
			counter++;
			if(counter==80){
				counter = 0;
				ispauseActive = true;
				if(isfail){
					failed.SetActive(true);
				}
				if(iscom){
					// 21 enemies is the count for level 10, so its complete panel hides the next
					// button.
					if(LevelsScript.totalenemies >=21){
						complete.transform.FindChild("next").gameObject.SetActive(false);
					}
					complete.SetActive(true);
				}
			}
		}

		if (ispauseActive) {
			Time.timeScale = 0;
			AudioListener.volume =0;
		}
		else{
						AudioListener.volume =1;
			Time.timeScale =1;
		}

		// Escape pauses when the control buttons are showing and resumes otherwise, but does
		// nothing while a result panel is visible.
		if (Input.GetKeyDown(KeyCode.Escape)) {

			if(!failed.activeSelf && !complete.activeSelf){
				if(butttons.activeSelf){
					ispause(true);
				}
				else{
					ispause(false);
				}
			}
		}
		killedenemytext.text = killedEnimies.ToString();
		totalenemytext.text = LevelsScript.totalenemies.ToString ();
	}

	public void ispause(bool paused){
		if (paused) {
			butttons.SetActive (false);
			pause.SetActive (true);
			ispauseActive  = true;
		}
		else{
			butttons.SetActive (true);
			pause.SetActive (false);
			ispauseActive  = false;		
		}
	}

	public void isfailed(){
		if (counter == 0) {
						butttons.SetActive (false);
						counter = 1;
						isfail = true;
				}
	}

	public void isfinish(){
		if (counter == 0) {
			// For example, 5 enemies gives (5 - 1) / 2 = 2, so the stored unlock index becomes 1
			// if it was lower.
			int levelnumber = (LevelsScript.totalenemies -1)/2;
			if(LevelsScript.totalenemies < 21 && PlayerPrefs.GetInt("opl") < levelnumber -1){
				PlayerPrefs.SetInt("opl", levelnumber-1);
			}


			counter = 1;
			iscom = true;
			butttons.SetActive (false);
						
		}

	}

	public void resetvalue(){
		ispauseActive = false;
		loading.SetActive (true);

	}

	
}
