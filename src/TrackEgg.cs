/*
 * Keeps this object at a fixed height offset from the Player-tagged object, taken at start, while
 * keeping its own x and z.
 */
using UnityEngine;

public class TrackEgg : MonoBehaviour {
	private Transform Player;
	private float offsetY;
	// Use this for initialization
	void Start () {
		GameObject g=GameObject.FindGameObjectWithTag("Player");
		if(g==null)
		{
			Debug.LogError("Mo such game object");
		}
		else
		{
			Player=g.transform;
			offsetY=transform.position.y - Player.position.y;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 new_position;
		// If no Player was found, the object stays where it is.
		if(Player!=null)
		{
			new_position=transform.position;
			new_position.y=(Player.position.y+offsetY);
			transform.position=new_position;
		}
	}
}
