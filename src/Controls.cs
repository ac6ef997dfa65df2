/*
 * Moves one of two players from raw input and picks its animation clip, with the player chosen
 * once from the object's tag. Movement runs only while the shared PlayerPrefs flags say the game
 * has started, is not over and no ritual is under way. The second player's clips also follow the
 * shared "orb" flag. Touching an object tagged "orb" destroys it.
 */
using UnityEngine;

public class Controls : MonoBehaviour {

	public float speed;
	public Animator anims;
	private int playerNumber;

	/// <summary>
	/// An object tagged neither "P1" nor "P2" keeps playerNumber 0, so Update never moves or
	/// animates it.
	/// </summary>
	void Start () {

		if(gameObject.CompareTag("P1"))
		{
			playerNumber = 1;
		}else if(gameObject.CompareTag("P2"))
		{
			playerNumber = 2;
		}
	
	}
	
	void Update () 
	{
		if((PlayerPrefs.GetInt("start_game") == 1) && (PlayerPrefs.GetInt("gameover") == 0) && (PlayerPrefs.GetInt("ritual") == 0))
		{
			if(playerNumber == 1)
			{
				float x = Input.GetAxisRaw("Horizontal_P1");
				float y = Input.GetAxisRaw("Vertical_P1");

				// Normalizing keeps diagonal input from moving faster: raw (1, 1) becomes about
				// (0.707, 0.707).
				Vector2 mov = new Vector2(x,y);

				mov = mov.normalized;
				mov = transform.TransformDirection(mov);


				if(x!=0 || y!=0 )
				{
					transform.Translate(mov*speed*Time.deltaTime);
					// Horizontal sign wins over vertical; pure up reuses the right clip and pure
					// down the left clip.
					if(x>0)
					{
						anims.Play("ghost_right");

					}else if(x<0)
					{
						anims.Play("ghost_left");	
					}else if (y>0)
					{
						anims.Play("ghost_right");

					}else if(y<0)
					{
						anims.Play("ghost_left");	
					}

				}else
				{
					anims.Play("ghost_idle");
				}

			}else if(playerNumber == 2)
			{
				float x = Input.GetAxisRaw("Horizontal_P2");
				float y = Input.GetAxisRaw("Vertical_P2");
				
				Vector2 mov = new Vector2(x,y);
				
				mov = mov.normalized;
				mov = transform.TransformDirection(mov);
				
				
				if(x!=0 || y!=0 )
				{
					transform.Translate(mov*speed*Time.deltaTime);
					if(x>0)
					{
						if(PlayerPrefs.GetInt("orb")== 1)
						{
							anims.Play("walk_right_orb");
						}else
						{
							anims.Play("walk_right");
						}

					}else if(x<0)
					{
						if(PlayerPrefs.GetInt("orb")== 1)
						{
							anims.Play("walk_left_orb");
						}else
						{
							anims.Play("walk_left");	
						}
					}else if (y>0)
					{
						if(PlayerPrefs.GetInt("orb")== 1)
						{
							anims.Play("walk_right_orb");
						}else
						{
							anims.Play("walk_right");
						}
						
					}else if(y<0)
					{
						if(PlayerPrefs.GetInt("orb")== 1)
						{
							anims.Play("walk_left_orb");
						}else
						{
							anims.Play("walk_left");
						}
					}
					
				}else
				{
					if(PlayerPrefs.GetInt("orb")== 1)
					{
						anims.Play("idle_orb");
					}else
					{
						anims.Play("idle");
					}

				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.gameObject.CompareTag("orb"))
		{
			Destroy(c.gameObject);
		}
	}
}
