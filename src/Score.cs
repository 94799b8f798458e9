/*
 * Shows the score, which is 5 points per egg move plus a 10-point bonus for every 10 moves. For
 * example, 23 moves give 115 + 20 = 135. It switches the label to "High Score" and plays
 * audiocli[0] once the stored high score is beaten.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	private GUIText score_text;
	public static int score=0;
	private int highscore;
	public static bool high=false;
	public AudioClip[] audiocli;

	// Use this for initialization
	void Start () {
		score_text=GetComponent<GUIText>();
		score=(5*MovEgg.move_count)+(MovEgg.move_count/10)*10;
		score_text.text="Score "+score;
	}
	
	// Update is called once per frame
	void Update () {
		score=(5*MovEgg.move_count)+(MovEgg.move_count/10)*10;
		highscore=PlayerPrefs.GetInt("highscore");
		// high is static and never reset here, so the sound plays only once.
		if(!high && score>highscore)
		{
			audio.clip=audiocli[0];
			audio.Play();
			high=true;
		}
		if(high)
		{
			score_text.text="High Score "+score;
		}
		else
		{
			score_text.text="Score "+score;
		}
	}
}
