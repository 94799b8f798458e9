/*
 * Draws one button with a fixed label on every GUI pass.
 */
using UnityEngine;

public class GUI : MonoBehaviour {
	

	void OnGUI(){
		GUILayout.Button ("jiyo");
	}
}
