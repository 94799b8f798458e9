/*
 * Runs the egg: a click or Space makes it jump from its basket toward the next in the cycle 1, 2,
 * 3, 4, 5, 1. Landing inside the next basket's window removes a brick, counts a move and starts
 * the sinking that MovBaskt and MoveBackground read through static fields. Touching the trigger
 * kept above the current basket sends the egg falling, and dropping below y = -1.7 resets the
 * shared statics and reloads the scene.
 */
using UnityEngine;

public class MovEgg : MonoBehaviour {

	GameObject brick1;
	GameObject brick2;
	GameObject brick3;
	GameObject brick4;
	GameObject brick5;
	GameObject basket1;
	GameObject basket2;
	GameObject basket3;
	GameObject basket4;
	GameObject basket5;
	GameObject next_basket;
	GameObject curr_basket;
	GameObject collider1;

	public static bool jump=false;
	/// <summary>
	/// Index 1 to 5 of the basket the egg rests on; the landing code wraps 6 back to 1.
	/// </summary>
	public static int Egg_state =1;

	public Vector3 egg_speed;

	public static bool click = true;

	private Animator animator;

	float egg_height;
	float b_height;
	float b_width;

	public static int move_count = 0;
	public static bool move_down = false;
	/// <summary>
	/// Set by the trigger hit; stops the egg from being snapped back onto its basket while it
	/// falls.
	/// </summary>
	public static bool collide = false;

	public AudioClip[] audioClip;

	void Start () {

		brick1 = GameObject.FindWithTag("brick1");
		brick2 = GameObject.FindWithTag("brick2");
		brick3 = GameObject.FindWithTag("brick3");
		brick4 = GameObject.FindWithTag("brick4");
		brick5 = GameObject.FindWithTag("brick5");
		basket1 = GameObject.FindWithTag("basket1");
		basket2 = GameObject.FindWithTag("basket2");
		basket3 = GameObject.FindWithTag("basket3");
		basket4 = GameObject.FindWithTag("basket4");
		basket5 = GameObject.FindWithTag("basket5");
		collider1 = GameObject.FindWithTag("collider");

		Renderer l = basket1.GetComponent<Renderer>();

		b_height = l.bounds.size.y;
		// Only basket1 is measured, so all baskets are taken to share its width.
		b_width = l.bounds.size.x;

		animator = GetComponent<Animator>();
		set_basket();
	}

	/// <summary>
	/// Picks the current and next basket from Egg_state and keeps the trigger 4 units above the
	/// current one; it runs every frame so the trigger follows the moving basket.
	/// </summary>
	void set_basket(){
		if(Egg_state == 2){
			curr_basket = basket2;
			next_basket = basket3;
			Vector3 v = collider1.transform.position;
			v.y = curr_basket.transform.position.y+4.0f;
			v.z = -2;
			collider1.transform.position = v;
		}
		if(Egg_state == 3){
			curr_basket = basket3;
			next_basket = basket4;
			Vector3 v = collider1.transform.position;
			v.y = curr_basket.transform.position.y+4.0f;
			v.z = -2;
			collider1.transform.position = v;
		}
		if(Egg_state == 4){
			curr_basket = basket4;
			next_basket = basket5;
			Vector3 v = collider1.transform.position;
			v.y = curr_basket.transform.position.y+4.0f;
			v.z = -2;
			collider1.transform.position = v;
		}
		if(Egg_state == 5){
			curr_basket = basket5;
			next_basket = basket1;
			Vector3 v = collider1.transform.position;
			v.y = curr_basket.transform.position.y+4.0f;
			v.z = -2;
			collider1.transform.position = v;
		}
		if(Egg_state == 1){
			curr_basket = basket1;
			next_basket = basket2;
			Vector3 v = collider1.transform.position;
			v.y = curr_basket.transform.position.y+4.0f;
			v.z = -2;
			collider1.transform.position = v;
		}
	}
	void remove_brick(int a){
		if(a == 1){
			brick1.GetComponent<SpriteRenderer>().enabled = false;
			brick1.collider2D.enabled = false;
		}
		if(a == 2){
			brick2.GetComponent<SpriteRenderer>().enabled = false;
			brick2.collider2D.enabled = false;
		}
		if(a == 3){
			brick3.GetComponent<SpriteRenderer>().enabled = false;
			brick3.collider2D.enabled = false;
		}
		if(a == 4){
			brick4.GetComponent<SpriteRenderer>().enabled = false;
			brick4.collider2D.enabled = false;
		}
		if(a == 5){
			brick5.GetComponent<SpriteRenderer>().enabled = false;
			brick5.collider2D.enabled = false;
		}
	}
	
	void Update () {

		if(Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)){
			if(click){
				jump = true;
				animator.SetTrigger("jump");

				audio.clip = audioClip[0];
				audio.Play();
			}
		}

		set_basket();

		MovBaskt mov1 = curr_basket.GetComponent<MovBaskt>();
		MovBaskt mov2 = next_basket.GetComponent<MovBaskt>();

		//moving the egg
		if(jump){
			// When both baskets move the same way, the egg carries the current basket's horizontal
			// speed; otherwise it rises straight up at 6 units per second. egg_speed keeps these
			// values in later frames until a landing or a hit.
			if((mov1.BasketSpeed.x > 0 && mov2.BasketSpeed.x > 0) || (mov1.BasketSpeed.x < 0 && mov2.BasketSpeed.x < 0)){
				if(next_basket.transform.position.x < curr_basket.transform.position.x+b_width/2 ||
				   next_basket.transform.position.x > curr_basket.transform.position.x-b_width/2){
					egg_speed.x = mov1.BasketSpeed.x;
					egg_speed.y = 6.0f;
					egg_speed.z = 0.0f;
				}
			}
			else{
				egg_speed.x = 0.0f;
				egg_speed.y = 6.0f;
				egg_speed.z = 0.0f;

			}
		}
		else{
			if(!collide){
				egg_speed.x = mov1.BasketSpeed.x;
				egg_speed.y = mov1.BasketSpeed.y;
				egg_speed.z = mov1.BasketSpeed.z;
				// While resting, the egg is pinned 0.2022 above its basket, and egg_speed copies
				// the basket's for the step at the end of Update.
				Vector3 v = new Vector3();
				v.x = curr_basket.transform.position.x;
				v.y = curr_basket.transform.position.y+0.2022f;
				v.z = -2;
				transform.position = v;
			}
		}


		// Landing window: within half a basket width of the next basket's x and from 0.6 to 0.95
		// above its y; with the next basket at y = 3, the egg's y must lie in (3.6, 3.95].
		if(transform.position.x < next_basket.transform.position.x + b_width/2 &&
		   transform.position.x > next_basket.transform.position.x - b_width/2 &&
		   transform.position.y > next_basket.transform.position.y + 0.6f &&
		   transform.position.y <= next_basket.transform.position.y + 0.95f ){
			move_down = true;
			move_count++;
				jump = false;
			// The brick numbered by the state before the increment is hidden and its collider
			// disabled.
			remove_brick(Egg_state);
			Egg_state++;
			if(Egg_state == 6){
				Egg_state =1;
			}
					
		}

		//game over and restart of game
		if(transform.position.y < -1.7f){
			jump = false;
			Egg_state = 1;
			move_count = 0;
			move_down = false;
			collide = false;

			MoveBrick.brick_disp = false;
			MoveBrick.disp_done=false;
			// Computed from basket_speed_x before that field is set to 1.0 below, so the brick
			// takes half the value held at game over.
			MoveBrick.brick_speed_x = MovBaskt.basket_speed_x/2;
			MovBaskt.inc_speed = false;
			MovBaskt.prev_speed_count = 0;
			Score.high = false;
			
			MoveBrick.inc_brick_speed = false;
			MoveBrick.prev_speed_count = 0;

			click=true;
			MovBaskt.basket_speed_x = 1.0f;
			Application.LoadLevel("back");
		}

		transform.position+=egg_speed*Time.deltaTime;

	}

	void OnTriggerEnter2D(Collider2D collider){

		egg_speed.y = -6.0f;
		jump = false;
		collide = true;

		AudioSource.PlayClipAtPoint(audioClip [1], transform.position);
		click = false;

		// GetInt yields 0 when no high score is saved, so any positive score is stored the first
		// time.
		if(Score.score > PlayerPrefs.GetInt("highscore"))
		{
			PlayerPrefs.SetInt("highscore", Score.score);
		}
	}
}
