/*
 * A component with two private integer fields and empty Start and Update methods.
 */
using UnityEngine;


public class MainLogic : MonoBehaviour {

	private int count=0;
	private int state=0;
	
	void Start () {
		
	}
	void Update () {
	}
}
