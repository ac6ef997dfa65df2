/*
 * Runs a round: a start countdown, health that drains on a timer, the ritual phase, game over and
 * the jump to a random scene. Start resets the PlayerPrefs flags that the other scripts read.
 * Update polls Goal's collected, max and stone_full fields. The timed coroutines are started by
 * name and restart themselves on each tick, so StopCoroutine with the same name ends a chain.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class GameController : MonoBehaviour {

	private bool gameover;

	public int hp_max = 100;
	public float hp_decrease_time = 1.0f;
	private float hp_decrease_time_start = 1.0f;
	public int hp_current = 100;
	public int hp_plus = 25;

	public float switch_factor = 2.0f;
	
	private GameObject goal;
	public Texture2D buttons_bg;
	private bool ritual;
	public GUISkin skin;
	public int countdown_ritual = 10;
	public int buttons_amount;
	public GameObject[] button_go;
	
	public Transform spawn_position;
	public int[] buttonType;

	
	public GameObject buttons_back;

	public Animator anims_door;

	void Start () 
	{
		hp_decrease_time_start = hp_decrease_time;
		// Health carries over from the value saved by the title screen or by the previous ritual.
		hp_current = PlayerPrefs.GetInt("ghost_hp");
		StartCoroutine("Countdown");
		PlayerPrefs.SetInt("gameover", 0);
		PlayerPrefs.SetInt("orb", 0);
		PlayerPrefs.SetInt("switch", 0);
		PlayerPrefs.SetInt("ritual", 0);
		PlayerPrefs.SetInt("Orbs_amount", 0);
		PlayerPrefs.SetInt("start_game",0);
		goal = GameObject.Find("goal");

		buttonType = new int[buttons_amount];


	}

	IEnumerator Final()
	{

		anims_door.Play("door_hor_l_opening");
		yield return new WaitForSeconds(1f);
		// Random.Range with ints excludes the upper bound, so a scene index from 1 to 4 is chosen
		// and index 0 never is.
		int level = Random.Range(1,5);
		Application.LoadLevel(level);
	}

	public int countdown = 3;
	/// <summary>
	/// With countdown at 3, ticks after 1, 2 and 3 seconds bring it to 0; only then does health
	/// start draining and start_game become 1.
	/// </summary>
	IEnumerator Countdown()
	{
		yield return new WaitForSeconds(1.0f);
		countdown--;
		if(countdown > 0)
		{
			StartCoroutine("Countdown");
		}else
		{
			StartCoroutine("HPCountdown");
			PlayerPrefs.SetInt("start_game",1);
		}

	}

	IEnumerator HPCountdown()
	{
		// The wait length is read when each tick starts, so a change caused by the switch takes
		// effect on the next tick.
		yield return new WaitForSeconds(hp_decrease_time);
		hp_current--;
		StartCoroutine("HPCountdown");
	}

	IEnumerator SpawnButtons()
	{
		buttons_back.SetActive(true);
		for(int i = 0; i < buttons_amount; i++)
		{

			// Picks an index from 0 to 3, so button_go needs at least four entries.
			int random = Random.Range(0,4);
			Instantiate(button_go[random], spawn_position.position, Quaternion.identity);
			buttonType[i] = random;
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	IEnumerator Ritual()
	{
		StartCoroutine("SpawnButtons");
		StartCoroutine("CountdownRitual");
		yield return new WaitForSeconds(5.0f);
		buttons_back.SetActive(false);
	}
	
	IEnumerator CountdownRitual()
	{
		// Draining stops for the rest of the round, and the saved health is capped at 100 before
		// the next scene reads it.
		StopCoroutine("HPCountdown");
		PlayerPrefs.SetInt("ghost_hp", hp_current);
		if(PlayerPrefs.GetInt("ghost_hp") > 100){PlayerPrefs.SetInt("ghost_hp", 100);}
		yield return new WaitForSeconds(1.0f);
		countdown_ritual--;
		if(countdown_ritual > 0)
		{
			StartCoroutine("CountdownRitual");

		}else
		{
			StartCoroutine("Final");           
		}
		
	}
	
	void Update () 
	{
		
		if((goal.GetComponent<Goal>().collected == goal.GetComponent<Goal>().max)
		   &&
		   goal.GetComponent<Goal>().stone_full && ritual == false)
		{
			PlayerPrefs.SetInt("ritual", 1);
			StartCoroutine("Ritual");
			ritual = true;
		}

		if(countdown_ritual <= 0)
		{
			PlayerPrefs.SetInt("ritual", 2);
		}


		if(hp_current > hp_max)
		{
			hp_current = hp_max;
		}

		if(PlayerPrefs.GetInt("switch")==1)
		{
			// With the default factor 2 and a start interval of 1 second, a held switch drains one
			// point every 0.5 seconds.
			hp_decrease_time = hp_decrease_time_start/switch_factor;
		}else
		{
			hp_decrease_time = hp_decrease_time_start;
		}

		if(hp_current <= 0)
		{
			gameover = true;
			StopCoroutine("HPCountdown");
			PlayerPrefs.SetInt("gameover", 1);
		}

		if(PlayerPrefs.GetInt("gameover") == 1 && Input.anyKeyDown)
		{
			int level = Random.Range(1,5);
			Application.LoadLevel(level);

		}
			
	}

	void OnGUI()
	{
		GUI.skin = skin;
		if(countdown > 0)
		{
			GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/2 -50, 200, 100),""+countdown);
		}

		if(!gameover)
		{
			GUI.Label(new Rect(150, 20, 200, 100),""+hp_current+" / "+hp_max);

		}else
		{
			GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/2 -50, 200, 100),"GAMEOVER");

		}
		if(PlayerPrefs.GetInt("ritual")>0 &&countdown_ritual > 0)
		{
			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/2 -200, 300, 100),""+countdown_ritual+" seconds left!");
		}
	}
}
