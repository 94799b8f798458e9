/*
 * Puts a brick object into play and moves it, and shows bricks above baskets at random as the game
 * goes on. Each frame, Update first shows new bricks when the egg level rises, then pins every
 * brick's height to its basket, then resets the horizontal speed, and last moves this object. It
 * bounces sideways between x = -1.5 and 1.5. The egg level is MovEgg.move_count divided by 5. The
 * static flags and counters are shared by every MoveBrick, so the first instance to see a new
 * level does the work for all five bricks.
 */
using UnityEngine;
public class MoveBrick : MonoBehaviour {
	private Vector3 BrickSpeed ;
	private  GameObject brick1,brick2,brick3,brick4,brick5;
	private GameObject basket1,basket2,basket3,basket4,basket5;
	/// <summary>
	/// Last egg level seen by display_brick; a rise above it starts a new round of bricks.
	/// </summary>
	static int prev_egg_count=0;
	/// <summary>
	/// Set once a round's bricks are shown, so disp_rand_brick draws only once per level instead of
	/// every frame.
	/// </summary>
	public static bool brick_disp=false;
	public static bool disp_done=false;
	/// <summary>
	/// Starting horizontal speed, half of MovBaskt.basket_speed_x, set once when the class is first
	/// used.
	/// </summary>
	public static float brick_speed_x=MovBaskt.basket_speed_x/2;
	/// <summary>
	/// Raised when the level rises; the first increase_brick_speed call resets all five bricks and
	/// clears it.
	/// </summary>
	public static bool inc_brick_speed=false;
	/// <summary>
	/// Last egg level seen by get_brick_speed, kept apart from prev_egg_count so the two checks do
	/// not interfere.
	/// </summary>
	public static int prev_speed_count=0;
	// Use this for initialization
	void  Start() {
		BrickSpeed.x=brick_speed_x;
		BrickSpeed.y=0;
		BrickSpeed.z=0;
		basket1=GameObject.FindWithTag("basket1");
		basket2=GameObject.FindWithTag("basket2");
		basket3=GameObject.FindWithTag("basket3");
		basket4=GameObject.FindWithTag("basket4");
		basket5=GameObject.FindWithTag("basket5");
		brick1=GameObject.FindWithTag("brick1");
		brick2=GameObject.FindWithTag("brick2");
		brick3=GameObject.FindWithTag("brick3");
		brick4=GameObject.FindWithTag("brick4");
		brick5=GameObject.FindWithTag("brick5");
		// All bricks start hidden and cannot be hit; select_brick turns them back on.
		brick1.GetComponent<SpriteRenderer>().enabled=false;
		brick2.GetComponent<SpriteRenderer>().enabled=false;
		brick3.GetComponent<SpriteRenderer>().enabled=false;
		brick4.GetComponent<SpriteRenderer>().enabled=false;
		brick5.GetComponent<SpriteRenderer>().enabled=false;
		brick1.collider2D.enabled=false;
		brick2.collider2D.enabled=false;
		brick3.collider2D.enabled=false;
		brick4.collider2D.enabled=false;
		brick5.collider2D.enabled=false;		
	}
	/// <summary>
	/// Shows one brick and makes it hit-testable, 1.3 units above its basket at z = -3, keeping its
	/// x. n = 0 picks brick5, because disp_rand_brick passes 5 % 5.
	/// </summary>
	private void select_brick(int n)
	{
		Vector3 new_position;
		if(n==1)
		{
			new_position.z=-3;
			new_position.y=basket1.transform.position.y+1.3f;
			new_position.x=brick1.transform.position.x;
			brick1.GetComponent<SpriteRenderer>().enabled=true;
			brick1.collider2D.enabled=true;
			brick1.transform.position=new_position;
		}	
		else if(n==2)
		{
			new_position.z=-3;
			new_position.y=basket2.transform.position.y+1.3f;
			new_position.x=brick2.transform.position.x;
			brick2.GetComponent<SpriteRenderer>().enabled=true;
			brick2.collider2D.enabled=true;
			brick2.transform.position=new_position;
		}	
		else if(n==3)
		{
			new_position.z=-3;
			new_position.y=basket3.transform.position.y+1.3f;
			new_position.x=brick3.transform.position.x;
			brick3.GetComponent<SpriteRenderer>().enabled=true;
			brick3.collider2D.enabled=true;
			brick3.transform.position=new_position;
		}
		else if(n==4)
		{
			new_position.z=-3;
			new_position.y=basket4.transform.position.y+1.3f;
			new_position.x=brick4.transform.position.x;
			brick4.GetComponent<SpriteRenderer>().enabled=true;
			brick4.collider2D.enabled=true;
			brick4.transform.position=new_position;
		}	
		else if(n==0)
		{
			new_position.z=-3;
			new_position.y=basket5.transform.position.y+1.3f;
			new_position.x=brick5.transform.position.x;
			brick5.GetComponent<SpriteRenderer>().enabled=true;
			brick5.collider2D.enabled=true;
			brick5.transform.position=new_position;
		}
			
	}
	/// <summary>
	/// Removes arr[index] by shifting the later entries left by one. The loop always stops at 4, so
	/// the last slot keeps its old value; callers then shrink the range they draw from.
	/// </summary>
	private void adjust_arr(int[] arr,int index,int size)
	{
		for(int i=index;i<4;i++)
			{
				arr[i]=arr[i+1];
			}
	}
	/// <summary>
	/// Shows x different bricks once per level by drawing without replacement. For example, when x
	/// = 2, the first draw is Random.Range(0,5), giving an index from 0 to 4; if it gives 4, value
	/// 5 goes to select_brick as 0 (brick5) and is removed. The second draw is Range(0,4) over
	/// {1,2,3,4}.
	/// </summary>
	private void disp_rand_brick(int x)
	{
		int[] arr={1,2,3,4,5};
		int index;
		if(!brick_disp)
		{
			for(int i=0;i<x;i++)
			{
				// The int Range excludes its upper bound, so the range shrinks by one as each
				// entry is used.
				index=Random.Range(0,6-i-1);
				select_brick(arr[index]%5);
				adjust_arr(arr,index,5-i-1);
			}
			brick_disp=true;
		}
	}
	/// <summary>
	/// Picks how many bricks to show at each egg level, from 1 up to 4, through the switch. Levels
	/// with no case, such as 19, 24 and 43, and every level above 60, fall to the default of 4.
	/// Bricks shown before stay visible, because nothing in this class hides them again.
	/// </summary>
	private void display_brick()
	{
		int egg_count=(MovEgg.move_count)/5;
		if(prev_egg_count<egg_count)
		{
			brick_disp=false;
		}
		prev_egg_count=egg_count;
		switch(egg_count)
		{
		case 0:
			break;
		case 1:
			disp_rand_brick(1);
			break;
		case 2:
			disp_rand_brick(1);
			break;
		case 3:
			disp_rand_brick(1);
			break;
		case 4:
			disp_rand_brick(2);
			break;
		case 5:
			disp_rand_brick(1);
			break;
		case 6:
			disp_rand_brick(2);
			break;
		case 7:
			disp_rand_brick(1);
			break;
		case 8:
			disp_rand_brick(2);
			break;
		case 9:
			disp_rand_brick(1);
			break;
		case 10:
			disp_rand_brick(1);
			break;
		case 11:
			disp_rand_brick(2);
			break;
		case 12:
			disp_rand_brick(1);
			break;
		case 13:
			disp_rand_brick(2);
			break;
		case 14:
			disp_rand_brick(2);
			break;
		case 15:
			disp_rand_brick(2);
			break;
		case 16:
			disp_rand_brick(1);
			break;
		case 17:
			disp_rand_brick(1);
			break;
		case 18:
			disp_rand_brick(2);
			break;
		case 20:
			disp_rand_brick(1);
			break;
		case 21:
			disp_rand_brick(1);
			break;
		case 22:
			disp_rand_brick(2);
			break;
		case 23:
			disp_rand_brick(2);
			break;

		case 25:
			disp_rand_brick(2);
			break;
		case 26:
			disp_rand_brick(3);
			break;
		case 27:
			disp_rand_brick(2);
			break;		
		case 28:
			disp_rand_brick(2);
			break;
		case 29:
			disp_rand_brick(2);
			break;
		case 30:
			disp_rand_brick(3);
			break;
		case 31:
			disp_rand_brick(2);
			break;
		case 32:
			disp_rand_brick(2);
			break;
		case 33:
			disp_rand_brick(2);
			break;		
		case 34:
			disp_rand_brick(2);
			break;
		case 35:
			disp_rand_brick(2);
			break;
		case 36:
			disp_rand_brick(2);
			break;		
		case 37:
			disp_rand_brick(3);
			break;
		case 38:
			disp_rand_brick(2);
			break;
		case 39:
			disp_rand_brick(2);
			break;
		case 40:
			disp_rand_brick(3);
			break;
		case 41:
			disp_rand_brick(2);
			break;
		case 42:
			disp_rand_brick(3);
			break;
		case 44:
			disp_rand_brick(2);
			break;
		case 45:
			disp_rand_brick(3);
			break;	
		case 46:
			disp_rand_brick(3);
			break;
		case 47:
			disp_rand_brick(3);
			break;
		case 48:
			disp_rand_brick(3);
			break;
		case 49:
			disp_rand_brick(3);
			break;
		case 50:
			disp_rand_brick(3);
			break;
		case 51:
			disp_rand_brick(3);
			break;
		case 52:
			disp_rand_brick(3);
			break;
		case 53:
			disp_rand_brick(3);
			break;
		case 54:
			disp_rand_brick(4);
			break;
		case 55:
			disp_rand_brick(3);
			break;
		case 56:
			disp_rand_brick(4);
			break;
		case 57:
			disp_rand_brick(3);
			break;
		case 58:
			disp_rand_brick(4);
			break;
		case 59:
			disp_rand_brick(4);
			break;
		case 60:
			disp_rand_brick(3);
			break;
		default:
			disp_rand_brick(4);
			break;
		}
	}
	/// <summary>
	/// Sets every brick, not just this one, to 1.3 above its basket, keeping each brick's x. This
	/// runs each frame before the move, so bricks follow the baskets.
	/// </summary>
	private void adjust_brick_y()
	{
		Vector3 new_position;
		new_position.z=-3;
		new_position.y=basket1.transform.position.y+1.3f;
		new_position.x=brick1.transform.position.x;
		brick1.transform.position=new_position;
		new_position.z=-3;
		new_position.y=basket2.transform.position.y+1.3f;
		new_position.x=brick2.transform.position.x;
		brick2.transform.position=new_position;
		new_position.z=-3;
		new_position.y=basket3.transform.position.y+1.3f;
		new_position.x=brick3.transform.position.x;
		brick3.transform.position=new_position;
		new_position.z=-3;
		new_position.y=basket4.transform.position.y+1.3f;
		new_position.x=brick4.transform.position.x;
		brick4.transform.position=new_position;
		new_position.z=-3;
		new_position.y=basket5.transform.position.y+1.3f;
		new_position.x=brick5.transform.position.x;
		brick5.transform.position=new_position;
	}
	// Update is called once per frame
	void Update () {
		display_brick();
		adjust_brick_y();
		get_brick_speed();
		// Bricks sink at 1 unit per second while MovEgg.move_down is set.
		if(MovEgg.move_down)
		{
			BrickSpeed.y=-1;
		}
		else
		{
			BrickSpeed.y=0;
		}
		// The move is scaled by frame time, so speed is in units per second.
		transform.position += BrickSpeed * Time.deltaTime;
		// Past an edge, the object is put back at 1.5 and its x speed flipped, so it stays within
		// about ±1.5.
		if(transform.position.x<-1.51f)
		{
			Vector3 new_position;
			new_position.x=-1.5f;
			new_position.y=transform.position.y;
			new_position.z=-3;
			transform.position=new_position;
			BrickSpeed.x=-1*BrickSpeed.x;
		}
		if(transform.position.x>1.51f)
		{
			Vector3 new_position;
			new_position.x=1.5f;
			new_position.y=transform.position.y;
			new_position.z=-3;
			transform.position=new_position;
			BrickSpeed.x=-1*BrickSpeed.x;
		}
	}		
	/// <summary>
	/// Sets the size of each brick's x speed to n and keeps its direction, since x / |x| is ±1. For
	/// example, x = -0.3 with n = 0.6 gives -0.6. This runs only once per level rise, because the
	/// flag is cleared after all five bricks are set.
	/// </summary>
	private void increase_brick_speed(float n)
	{
		if(inc_brick_speed)
		{
			brick1.GetComponent<MoveBrick>().BrickSpeed.x=n*brick1.GetComponent<MoveBrick>().BrickSpeed.x/Mathf.Abs(brick1.GetComponent<MoveBrick>().BrickSpeed.x);
			brick2.GetComponent<MoveBrick>().BrickSpeed.x=n*brick2.GetComponent<MoveBrick>().BrickSpeed.x/Mathf.Abs(brick2.GetComponent<MoveBrick>().BrickSpeed.x);
			brick3.GetComponent<MoveBrick>().BrickSpeed.x=n*brick3.GetComponent<MoveBrick>().BrickSpeed.x/Mathf.Abs(brick3.GetComponent<MoveBrick>().BrickSpeed.x);
			brick4.GetComponent<MoveBrick>().BrickSpeed.x=n*brick4.GetComponent<MoveBrick>().BrickSpeed.x/Mathf.Abs(brick4.GetComponent<MoveBrick>().BrickSpeed.x);
			brick5.GetComponent<MoveBrick>().BrickSpeed.x=n*brick5.GetComponent<MoveBrick>().BrickSpeed.x/Mathf.Abs(brick5.GetComponent<MoveBrick>().BrickSpeed.x);
			inc_brick_speed=false;
		}
	}
	/// <summary>
	/// Maps the egg level to a speed. For example, move_count 12 gives level 2, and 2 gives 0.6.
	/// Level 12 has no case, so it takes the default of 1.4. Level 30 applies nothing, so the
	/// raised flag waits for level 31.
	/// </summary>
	void get_brick_speed()
	{
		int egg_count=(MovEgg.move_count)/5;
		if(prev_speed_count<egg_count)
		{
			inc_brick_speed=true;
		}
		prev_speed_count=egg_count;
		switch(egg_count)
		{
		case 0:
			break;
		case 1:
			increase_brick_speed(.5f);
			break;
		case 2:
			increase_brick_speed(.6f);
			break;
		case 3:
			increase_brick_speed(.65f);
			break;			
		case 4:
			increase_brick_speed(.7f);
			break;
		case 5:
			increase_brick_speed(.8f);
			break;
		case 6:
			increase_brick_speed(.8f);
			break;
		case 7:
			increase_brick_speed(.9f);
			break;
		case 8:
			increase_brick_speed(.9f);
			break;
		case 9:
			increase_brick_speed(.9f);
			break;
		case 10:
			increase_brick_speed(1f);
			break;
		case 11:
			increase_brick_speed(1f);
			break;
		case 13:
			increase_brick_speed(1.1f);
			break;
		case 14:
			increase_brick_speed(1.1f);
			break;
		case 15:
			increase_brick_speed(1.2f);
			break;
		case 16:
			increase_brick_speed(1.2f);
			break;
		case 17:
			increase_brick_speed(1.3f);
			break;
		case 18:
			increase_brick_speed(1.1f);
			break;
		case 19:
			increase_brick_speed(1.3f);
			break;	
		case 20:
			increase_brick_speed(1.4f);
			break;
		case 21:
			increase_brick_speed(1.2f);
			break;
		case 22:
			increase_brick_speed(1.4f);
			break;
		case 23:
			increase_brick_speed(1.4f);
			break;
		case 24:
			increase_brick_speed(1.5f);
			break;
		case 25:
			increase_brick_speed(1.3f);
			break;
		case 26:
			increase_brick_speed(1.5f);
			break;
		case 27:
			increase_brick_speed(1.4f);
			break;
		case 28:
			increase_brick_speed(1.4f);
			break;
		case 29:
			increase_brick_speed(1.4f);
			break;
		case 30:
			break;
		default:
			increase_brick_speed(1.4f);
			break;
		}
	}
}
