/*
 * Moves each basket sideways, bounces it between x = ±1.5 and sinks it while MovEgg.move_down is
 * set; a basket that falls below y = -2.2 comes back at y = 9.6 at a random x. Each instance reads
 * MovEgg's static Egg_state, move_count and move_down, and clears move_down once the basket the
 * egg sits on reaches y ≤ 0. Speed rises in tiers of five landings, applied to all five baskets at
 * once.
 */
using UnityEngine;
// basket movement
public class MovBaskt : MonoBehaviour {
	/// <summary>
	/// Starting horizontal speed copied into every basket's BasketSpeed.x in Start; MovEgg sets it
	/// to 1.0 on game over.
	/// </summary>
	public static float basket_speed_x  = 0.9f;

	GameObject basket1;
	GameObject basket2;
	GameObject basket3;
	GameObject basket4;
	GameObject basket5;
	GameObject curr_basket;

	/// <summary>
	/// Shared across instances: set when a new tier is reached and cleared by the first instance
	/// that applies it, so each boost hits the baskets once, not five times.
	/// </summary>
	public static bool inc_speed = false;
	public static int prev_speed_count=0;

	public Vector3 BasketSpeed;

	void increase_speed(float n){
		if(inc_speed){
			basket1.GetComponent<MovBaskt>().BasketSpeed.x*=n;
			basket2.GetComponent<MovBaskt>().BasketSpeed.x*=n;
			basket3.GetComponent<MovBaskt>().BasketSpeed.x*=n;
			basket4.GetComponent<MovBaskt>().BasketSpeed.x*=n;
			basket5.GetComponent<MovBaskt>().BasketSpeed.x*=n;
			inc_speed=false;
		}
	}

	/// <summary>
	/// Tier n = move_count / 5, so 12 landings give n = 2; tiers 1 to 5 multiply by 1.10, later
	/// ones by 1.08, 1.05 or 1.03, and tiers holding only break add nothing.
	/// </summary>
	void check_basket_speed(){
		int n=MovEgg.move_count/5;
		if(prev_speed_count<n){
			inc_speed=true;
		}
		prev_speed_count=n;
		switch(n){
		case 1:
			increase_speed(1.10f);
			break;
		case 2:
			increase_speed(1.10f);
			break;
		case 3:
			increase_speed(1.10f);
			break;
		case 4:
			increase_speed(1.10f);
			break;
		case 5:
			increase_speed(1.10f);
			break;
		case 6:
			increase_speed(1.08f);
			break;
		case 7:
			increase_speed(1.08f);
			break;
		case 8:
			break;
		case 9:
			increase_speed(1.08f);
			break;
		case 10:
			break;
		case 11:
			increase_speed(1.08f);
			break;
		case 12:
			break;
		case 13:
			increase_speed(1.08f);
			break;
		case 14:
			break;
		case 15:
			increase_speed(1.08f);
			break;
		case 16:
			break;
		case 17:
			increase_speed(1.05f);
			break;
		case 18:
			break;
		case 19:
			break;
		case 20:
			increase_speed(1.05f);
			break;
		case 21:
			break;
		case 22:
			break;
		case 23:
			increase_speed(1.05f);
			break;
		case 24:
			break;
		case 25:
			break;
		case 26:
			increase_speed(1.05f);
			break;
		case 27:
			break;
		case 28:
			break;
		case 29:
			increase_speed(1.03f);
			break;
		case 30:
			break;

		}
	}
	

	void Start () {
		basket1 = GameObject.FindWithTag("basket1");
		basket2 = GameObject.FindWithTag("basket2");
		basket3 = GameObject.FindWithTag("basket3");
		basket4 = GameObject.FindWithTag("basket4");
		basket5 = GameObject.FindWithTag("basket5");

		BasketSpeed.x = basket_speed_x;
		BasketSpeed.y = 0.0f;

	}
	void Update () {
	
		Vector3 v=Vector3.zero;
		check_basket_speed();
		// The step uses the speed from before the y update below, so a change in sinking takes
		// effect on the next frame.
		v = BasketSpeed *Time.deltaTime;
		if(MovEgg.move_down){
			BasketSpeed.y = -0.9f;
		}
		else{
			BasketSpeed.y=0.0f;
		}
		transform.position+=v;


		if(MovEgg.Egg_state == 1){
			curr_basket = basket1;
		}
		if(MovEgg.Egg_state == 2){
			curr_basket = basket2;
		}
		if(MovEgg.Egg_state == 3){
			curr_basket = basket3;
		}
		if(MovEgg.Egg_state == 4){
			curr_basket = basket4;
		}
		if(MovEgg.Egg_state == 5){
			curr_basket = basket5;
		}

		if(curr_basket.transform.position.y <= 0.0f){
			MovEgg.move_down = false;
		}
	
		//basket bouncing off collider on left
		if(transform.position.x<-1.51f){
			Vector3 v3;
			v3.x=-1.5f;
			v3.y=transform.position.y;
			v3.z=-1;
			transform.position=v3;
			// Clamping to 1.5 before reversing stops the basket from staying past the edge and
			// flipping direction every frame.
			BasketSpeed.x=(-1)*(BasketSpeed.x);
		}
		//basket bouncing off collider on right
		if(transform.position.x>1.51f){
			Vector3 v3;
			v3.x=1.5f;
			v3.y=transform.position.y;
			v3.z=-1;
			transform.position=v3;
			BasketSpeed.x=(-1)*(BasketSpeed.x);
		}

		//basket being thrown up
		if(transform.position.y< -2.2){
			Vector3 v6;
			v6.x = Random.Range(-1.51f,1.51f);
			v6.y=9.6f;
			v6.z=-1;
			transform.position=v6;
		}

	}
}
