/*
 * Turns mouse, keyboard or touch input into a steering-wheel angle for the CarController. The
 * angle is kept in degrees in total, mapped to steer by dividing by the car's divider, and drawn
 * as a rotated texture in OnGUI. The editor reads the Horizontal axis and the mouse; other
 * platforms read touches inside a screen region. Dragging turns the wheel by the change in angle
 * around its centre, and after release it returns toward zero by 14 degrees per frame.
 */
using UnityEngine;

[RequireComponent(typeof(CarController))]
public class Rotation : MonoBehaviour {
	
	bool flag;
	bool isMouseUp;
	/// <summary>
	/// steeringRect is the drawn wheel in GUI coordinates; steeringRect2 is a larger region that
	/// accepts touches.
	/// </summary>
	Rect steeringRect;
	Rect steeringRect2;
	/// <summary>
	/// The wheel texture is drawn only while this is true, and Start sets it true.
	/// </summary>
	public static bool stopsteer;
	public Texture2D texture_steering;
	float stx;
	float sty;


	
	CarController carScript;



	void Pause(bool val){
		isPaused = val;
	}
	public GameObject Buttons;
	// Use this for initialization
	void Start () {
		stopsteer = true;
		sty = 150f;
		stx = 10f;
		flag = false;
		carScript = GetComponent<CarController> ();
		// A 240-pixel texture is drawn at 200 pixels, offset 10 from the left and 150 from the
		// top.
		steeringRect = new Rect (stx, sty, texture_steering.width/1.2f, texture_steering.height/1.2f);
		steeringRect2 = new Rect (0, sty-80, texture_steering.width + 20, texture_steering.height + 100);
		Platform = (int)Application.platform;
	}
	
	Vector2 p1;
	Vector2 p2;
	float angle2;
	float angle1;
	float total;
	/// <summary>
	/// Compared with total after each applied drag to set isClockwise.
	/// </summary>
	float prevtotal;
	
	bool isClockwise;
	
	bool isPaused;
	int Platform;
	RaycastHit hit;
	RaycastHit hit2;
	// Update is called once per frame
	void Update () {
		if (!CarController.pause) {

			Ray ray;


			int count = Input.touchCount;
			if (Platform == (int)RuntimePlatform.WindowsEditor || Platform == (int)RuntimePlatform.OSXEditor) {
				if (Input.GetAxis("Horizontal")>0) {
					isMouseUp = false;
					// Full axis deflection adds 8 degrees per frame.
					total +=Input.GetAxis("Horizontal")*8;
					carScript.steer = (total / carScript.divider);
				} 
				if (Input.GetAxis("Horizontal")<0){

					isMouseUp = false;
					total +=Input.GetAxis("Horizontal")*8;
					carScript.steer = (total / carScript.divider);
				} else if (Input.GetAxis("Horizontal")==0) {
			
				}

				if (Input.GetMouseButtonDown(0 /*left*/)) {
					OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				
				if (Input.GetMouseButton(0/*left*/)) {
					OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				} else if (Input.GetMouseButtonUp (0 /*left*/)) {
					OnUp();
				}
			}
			else {
				
				
				// With no fingers down, the wheel begins returning to centre.
				if(count ==0){
					OnUp();
				}
				for(int i = 0;i<Input.touchCount;i++){
					Touch t = Input.GetTouch(i);
					
					// Only a touch that begins inside the region becomes the steering finger,
					// identified by its fingerId.
					if (t.phase == TouchPhase.Began && isInBounds(t.position)) {
						OnDown (t.position);
						steeringTouchPoint = t.fingerId;
					}
					if (t.phase == TouchPhase.Moved && isInBounds (t.position)) {
						
						OnDrag (t.position);
					} else if (t.phase == TouchPhase.Canceled) {
						// A finger other than the steering one leaving the screen does not release
						// the wheel.
						if (t.fingerId == steeringTouchPoint) {
							OnUp ();
						}
					} else if (t.phase == TouchPhase.Ended) {
						if (t.fingerId == steeringTouchPoint) {
							OnUp ();
						}
					}
					
				}
			}
			// Return to centre: from 30 the value goes to 16, then 2, then -12, which is clamped
			// to 0 and ends the return.
			if(isMouseUp){
				if(total>0){
					total-=14;
					if(total<0){
						total=0;
						isMouseUp= false;
					}
				
					carScript.steer = (total / carScript.divider);
				}

				else if(total<0){
					total+=14;
					if(total>0){
						total=0;
						isMouseUp = false;
					}
					
					carScript.steer = (total / carScript.divider);
				}
			}
			
		}
	}
	bool isInBounds(Vector2 position) {
		// Touch and mouse positions have their origin at the bottom-left, while GUI rects use the
		// top-left, so y is flipped before the test.
		Vector2 newPos = new Vector2(position.x, Screen.height - position.y);
		
		return steeringRect2.Contains (newPos);		
	}
	
	void OnDown (Vector2 touch) {
		isMouseUp = false;
		p1 = touch;
		// The wheel centre is expressed in bottom-left screen coordinates to match the input
		// position.
		angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height/2), p1);
	}
	void OnDrag (Vector2 touch) {
		
		angle2 = GetAngleOfLineBetweenTwoPoints (new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height/2), touch);
		
		// The clamp runs before this call's change, so total can exceed 270 until the next drag or
		// OnGUI clamps it.
		if (total > 270)
			total = 270;
		
		if (total < -270)
			total = -270;
		
		// Angles are truncated to whole degrees, and a change is applied only when both lie in the
		// same half (both negative or both positive), so the jump between 180 and -180 is never
		// added.
		int a = (int)angle1;
		int b = (int)angle2;
		
		if (a!=b) {
			if (a < 0 && b < 0) {
				
				// A falling angle is a clockwise drag and raises total; for example, -30 to -50
				// adds 50 - 30 = 20.
				total += Mathf.Abs (b) - Mathf.Abs (a);
				
				carScript.steer = (total / carScript.divider);
			} 
			
			if (a > 0 && b > 0) {
				
				// For example, 40 to 20 adds 40 - 20 = 20, again for a clockwise drag.
				total += Mathf.Abs (a) - Mathf.Abs (b);
				
				carScript.steer = (total / carScript.divider);
			}
			
			if (total >= prevtotal) {
				isClockwise = true;
			} else if (total <= prevtotal) {
				isClockwise = false;
			}
			
			prevtotal = total;
			
		}
		// Updated even when no change was applied, so the next change is measured from the latest
		// position.
		angle1 = angle2;
		p1 = touch;
	}
	
	void OnUp () {
		// Aligning the angles prevents a stale start angle from producing a jump on the next drag.
		angle1 = angle2;
		isMouseUp = true;
		
		
	}
	
	int steeringTouchPoint;


	float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2) {
		
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		
		// Atan2 gives -180 to 180 degrees, with 0 pointing along +x and positive values above the
		// centre.
		return Mathf.Atan2 (yDiff, xDiff) * Mathf.Rad2Deg;
	}

	void OnGUI() {
		
		// The wheel is drawn only while the game is not paused and the control buttons are
		// visible.
		if (!GAMEStates.ispauseActive && Buttons.activeSelf &&(transform != null) && !CarController.pause) {

			if (total > 270)
				total = 270;
			
			if (total < -270)
				total = -270;		
			
			GUI.color = new Color32 (255, 255, 255, 150);
			GUI.depth = 2;
			GUI.color = new Color32 (255, 255, 255, 255);
			// Rotates the GUI matrix by total degrees about the wheel centre in top-left GUI
			// coordinates, so the texture drawn next appears turned.
			GUIUtility.RotateAroundPivot (total, new Vector2(stx+steeringRect.width/2, sty+steeringRect.height/2));
			if(stopsteer){
				GUI.DrawTexture (steeringRect, texture_steering);
			}
		}
		
	}
}
