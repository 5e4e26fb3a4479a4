/*
 * Slides this block sideways off the board, then destroys it; moveOver picks the side and starts a
 * repeating step.
 */
using UnityEngine;

public class trapezoid_rect : MonoBehaviour {
	private Vector3 movetarget;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public void moveOver(int dir = 1){
		if (dir == 0) {			//左移动
			movetarget = new Vector3(-6.1f, transform.position.y);
		} else {				//右移动
			movetarget = new Vector3(6.1f, transform.position.y);
		}
		// Steps of up to 0.4 units every 0.01 s.
		InvokeRepeating ("moveOverDelta", 0.01f, 0.01f);
	}

	private void moveOverDelta(){
		transform.position = Vector3.MoveTowards (transform.position, movetarget, 0.4f);
		// Destroyed once x leaves the range -4.6 to 2.4, well before the target.
		if (transform.position.x > 2.4f || transform.position.x < -4.6f) {
			CancelInvoke ("moveOverDelta");
			Destroy(gameObject);
		}
	}
}
