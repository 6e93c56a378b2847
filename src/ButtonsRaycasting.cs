/*
 * Each frame casts a ray from uicam through the mouse position and treats the hit collider's
 * GameObject name as a button id. A press greys that button's sprite. A release whitens it, then
 * runs the named action: "rate" opens a store page, "pause" and "resume" go through GAMEStates,
 * and "restart", "manu" and "next" load an ad, reset GAMEStates and load a scene.
 */
using UnityEngine;

public class ButtonsRaycasting : MonoBehaviour {

    Ray ray;
    RaycastHit hit;
    public Camera uicam;

	// Update is called once per frame
	void Update () {
        ray = uicam.ScreenPointToRay(Input.mousePosition);
        // Nothing happens unless the ray hits a collider, so clicks on empty space are ignored.
        if(Physics.Raycast(ray,out hit)) {

            if(Input.GetMouseButtonUp(0)) {

                // The sprite whitened on release is the one under the pointer at release, which
                // may not be the one greyed on press.
                ButtonSelector(hit.collider.name, false);
                if(hit.collider.name == "rate") {
                    Application.OpenURL("market://details?id=com.redcode.view.tankbattleworldwar");
                }

                if (hit.collider.name == "resume") {
                    GetComponent<GAMEStates>().ispause(false);
                }

                if(hit.collider.name == "restart") {
                    AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
                    AdController.loadAd();
                    GetComponent<GAMEStates>().resetvalue();
                    Application.LoadLevel(Application.loadedLevelName);
                }
                if(hit.collider.name == "manu") {
                    AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
                    AdController.loadAd();
                    GetComponent<GAMEStates>().resetvalue();

                    Application.LoadLevel("ManuScene");
                }
                if(hit.collider.name == "pause") {
                    GetComponent<GAMEStates>().ispause(true);
                }
                if(hit.collider.name == "next") {
                    AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
                    AdController.loadAd();
                    GetComponent<GAMEStates>().resetvalue();
                    // totalenemies is static, so the increase survives the scene reload; each
                    // "next" adds two, e.g. 10 becomes 12.
                    LevelsScript.totalenemies += 2;
                    // Reloads the current level index, so "next" replays the same scene with more
                    // enemies.
                    Application.LoadLevel(Application.loadedLevel);
                }
            }

            if(Input.GetMouseButtonDown(0)) {
                ButtonSelector(hit.collider.name, true);
            }
        }
	}


    void ButtonSelector(string buttonName, bool pressed) {
        // The sprite comes from the first GameObject found with that name, not from the hit
        // collider itself.
        SpriteRenderer sprite = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
        if(sprite != null) {
            if(pressed) {
                sprite.color = Color.gray;
            }
            else {
                sprite.color = Color.white;
            }
        }
    }
}
