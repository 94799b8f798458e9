using UnityEngine;

public class Score : MonoBehaviour {
	private GUIText t1;
	public static int score=0;
	private int highscore;
	public static bool high=false;
	public AudioClip[] audiocli;

	// Use this for initialization
	void Start () {
		t1=GetComponent<GUIText>();
		score=(5*MovEgg.move_count)+(MovEgg.move_count/10)*10;
		t1.text="Score "+score;
	}
	
	// Update is called once per frame
	void Update () {
		score=(5*MovEgg.move_count)+(MovEgg.move_count/10)*10;
		highscore=PlayerPrefs.GetInt("highscore");
		if(!high && score>highscore)
		{
			audio.clip=audiocli[0];
			audio.Play();
			high=true;
		}
		if(high)
		{
			t1.text="High Score "+score;
		}
		else
		{
			t1.text="Score "+score;
		}
	}
}
