/*
 * Counts delivered soul pieces at a tombstone and shows its fill state as a sprite. The shared
 * "orb" PlayerPrefs flag tracks a carried piece. When the tagged "P2" player enters while carrying
 * one and presses a button, the count rises, GameController gains health, the sprite advances and
 * the flag clears. Reaching max sets stone_full, which GameController polls to start the ritual.
 */
using UnityEngine;

public class Goal : MonoBehaviour {

	private bool orb;
	public int max = 3;
	public int collected;

	public SpriteRenderer tombstone;
	public Sprite[] tombstone_states;
	public bool stone_full;
	private int max_start;

	public GUISkin skin;

	void Start () 
	{
		// max_start selects which run of tombstone_states is used: each max value n owns n+1
		// consecutive sprites, starting empty.
		max_start = GetComponent<Goal>().max;

		// For a max outside 1 to 5, no sprite is set here and Update never sets stone_full, so the
		// ritual cannot start.
		if(max_start==1)
		{
			tombstone.sprite = tombstone_states[0];
		}else if(max_start==2)
		{
			tombstone.sprite= tombstone_states[2];
		}else if(max_start==3)
		{
			tombstone.sprite= tombstone_states[5];
		}else if(max_start==4)
		{
			tombstone.sprite= tombstone_states[9];
		}else if(max_start==5)
		{
			tombstone.sprite= tombstone_states[14];
		}
		Debug.Log(max_start);

	}
	
	void Update () 
	{

		if(orb&&(Input.GetKeyDown(KeyCode.Space)||Input.GetKeyDown(KeyCode.Joystick2Button0)||
		        Input.GetKeyDown(KeyCode.Joystick2Button1)||Input.GetKeyDown(KeyCode.Joystick2Button2)||
		         Input.GetKeyDown(KeyCode.Joystick2Button3)))
		{
			collected++;
			GameObject gc = GameObject.Find("GameController");
			gc.GetComponent<GameController>().hp_current+=gc.GetComponent<GameController>().hp_plus;

			// The sprite index is the run's start plus collected: with max 3 the run begins at 5,
			// so two deliveries show index 7, and the third shows 8 and fills the stone.
			switch(max_start)
			{
			case 1:
				tombstone.sprite = tombstone_states[1];
				stone_full = true;
				break;
			case 2:
				switch(collected)
				{
				case 1:
					tombstone.sprite = tombstone_states[3];
					break;
				case 2:
					tombstone.sprite = tombstone_states[4];
					stone_full = true;
					break;
				}
				break;
			case 3:
				switch(collected)
				{
				case 1:
					tombstone.sprite = tombstone_states[6];
					break;
				case 2:
					tombstone.sprite = tombstone_states[7];
					break;
				case 3:
					tombstone.sprite = tombstone_states[8];
					stone_full = true;
					break;
				}
				break;
			case 4:
				switch(collected)
				{
				case 1:
					tombstone.sprite = tombstone_states[10];
					break;
				case 2:
					tombstone.sprite = tombstone_states[11];
					break;
				case 3:
					tombstone.sprite = tombstone_states[12];
					break;
				case 4:
					tombstone.sprite = tombstone_states[13];
					stone_full = true;
					break;
				}
				break;
			case 5:
				switch(collected)
				{
				case 1:
					tombstone.sprite = tombstone_states[15];
					break;
				case 2:
					tombstone.sprite = tombstone_states[16];
					break;
				case 3:
					tombstone.sprite = tombstone_states[17];
					break;
				case 4:
					tombstone.sprite = tombstone_states[18];
					break;
				case 5:
					tombstone.sprite = tombstone_states[19];
					stone_full = true;
					break;
				}
				break;
				
			}
			// Clearing both flags means one press delivers exactly one piece; the player must
			// fetch another orb before the next delivery.
			PlayerPrefs.SetInt("orb", 0);
			orb = false;
		}

	}

	void OnTriggerEnter2D(Collider2D c)
	{
		// The carry flag is checked only on entering, so a player who is already inside when the
		// flag turns on must leave and re-enter.
		if(c.CompareTag("P2") && PlayerPrefs.GetInt("orb") == 1)
		{
			orb = true;
		}
	}

	void OnTriggerExit2D(Collider2D c)
	{
		if(c.CompareTag("P2"))
		{
			orb = false;
		}
	}

	void OnGUI()
	{
		GUI.skin = skin;
		if(PlayerPrefs.GetInt("gameover") == 0 && PlayerPrefs.GetInt("ritual") == 0)
		{
			GUI.Label(new Rect(Screen.width-400, Screen.height-100, 250, 100),"Collected: "+collected+" / "+max);

		}

	}
}
