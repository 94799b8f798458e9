/*
 * Quits the application when this object is clicked.
 */
using UnityEngine;

public class quit : MonoBehaviour {
	void OnMouseDown () {
		Application.Quit();
	}	
}
