/*
 * Scrolls four equal-height background tiles downward at 0.1 units per second while
 * MovEgg.move_down is set, and moves any tile that drops to -height up to 3 × height so the strip
 * repeats.
 */
using UnityEngine;

public class MoveBackground : MonoBehaviour {

	GameObject backg0;
	GameObject backg1;
	GameObject backg2;
	GameObject backg3;

	float height;

	Transform target0;
	Transform target1;
	Transform target2;
	Transform target3;

	// Use this for initialization
	void Start () {

		backg0 = GameObject.FindWithTag("backg0");
		backg1 = GameObject.FindWithTag("backg1");
		backg2 = GameObject.FindWithTag("backg2");
		backg3 = GameObject.FindWithTag("backg3");

		// Only backg0 is measured; tiles 1, 2 and 3 are stacked at height, 2 × height and -height,
		// and backg0 stays where it is.
		height = backg0.GetComponent<Renderer>().bounds.size.y;
		target1 = backg1.transform;
		target0 = backg0.transform;
		target2 = backg2.transform;
		target3 = backg3.transform;

		Vector3 v = new Vector3();
		v.x = 0;
		v.y = height;
		v.z = 0.0f;

		Vector3 v2 = new Vector3();
		v2.x = 0;
		v2.y = 2*height;
		v2.z = 0.0f;

		Vector3 v1 = new Vector3();
		v1.x = 0;
		v1.y = -1*height;
		v1.z = 0.0f;

		target1.localPosition = v;
		target2.localPosition = v2;
		target3.localPosition = v1;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 backgspeed = new Vector3();
		backgspeed.x=0.0f;
		backgspeed.y=0.0f;
		backgspeed.z=0.0f;

		// Zero speed when not sinking, so the backdrop moves only while the baskets descend.
		float k=-0.1f;
		if(MovEgg.move_down){
			k = -0.1f;
		}
		else{
			k= 0.0f;
		}
		backgspeed.y=k*Time.deltaTime;

		target0.position+=backgspeed;
		target1.position+=backgspeed;
		target2.position+=backgspeed;
		target3.position+=backgspeed;

		// With height 10, a tile reaching y = -10 jumps to 30, above the other three.
		if(target0.position.y <= (height)*-1){
			Vector3 v1 = new Vector3();
			v1.x=0.0f;
			v1.y=3*height;
			v1.z=0.0f;
			target0.position = v1;
		}
		if(target1.position.y <= (height)*-1){
			Vector3 v1 = new Vector3();
			v1.x=0.0f;
			v1.y=3*height;
			v1.z=0.0f;
			target1.position = v1;
		}
		if(target2.position.y <= (height)*-1){
			Vector3 v1 = new Vector3();
			v1.x=0.0f;
			v1.y=3*height;
			v1.z=0.0f;
			target2.position = v1;
		}
		if(target3.position.y <= (height)*-1){
			Vector3 v4 = new Vector3();
			v4.x=0.0f;
			v4.y=3*height;
			v4.z=0.0f;
			target3.position = v4;
		}


	}
}
