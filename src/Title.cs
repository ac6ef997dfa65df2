/*
 * Title screen: the first key press starts five chained typewriter coroutines and slides the ghost
 * and monk objects up for 1.5 seconds. Each coroutine reveals one line a character at a time, then
 * starts the next. Holding any key speeds typing, and once the last line finishes, a key press
 * loads a random scene from 1 to 4. Start also sets the health that the first round reads.
 */
using UnityEngine;
using System.Collections;

public class Title : MonoBehaviour 
{

	public GUISkin skin;
	public bool go;
	private bool move;
	public GameObject ghost;
	public GameObject monk;
	public float speed = 1;
	public float text_speed = 0.05f;
	private string text1;
	private string text2;
	private string text3;
	private string text4;
	private string text5;
	public GUISkin skin2;
	private bool play;
	private float text_speed_fast = 0.1f;
	private float text_speed_normal = 0.05f;

	
	void Start () 
	{
		PlayerPrefs.SetInt("ghost_hp", 100);
		// The fast delay is an eighth of the normal one: the default 0.05 seconds per character
		// becomes 0.00625.
		text_speed_fast = text_speed/8.0f;
		text_speed_normal = text_speed;
	}

	IEnumerator Intro1(string text_complete)
	{
		text1 = "";
		for(int i = 0; i < text_complete.Length; i++)
		{
			text1 += text_complete[i];
			// text_speed is read at each yield, and Update resets it every frame from whether a
			// key is held, so the pace changes from the next character on.
			yield return new WaitForSeconds(text_speed);
		}
		StartCoroutine(Intro2("Youkai, at this rate she will be lost forever. Haru is a wandering monk. To save her he first"));

	}
	IEnumerator Intro2(string text_complete)
	{
		text2 = "";
		for(int i = 0; i < text_complete.Length; i++)
		{
			text2 += text_complete[i];
			yield return new WaitForSeconds(text_speed);
		}
		StartCoroutine(Intro3("needs to collect all the pieces of her soul, then they must chant the ritual together. Aiko can"));
		
	}
	IEnumerator Intro3(string text_complete)
	{
		text3 = "";
		for(int i = 0; i < text_complete.Length; i++)
		{
			text3 += text_complete[i];
			yield return new WaitForSeconds(text_speed);
		}
		StartCoroutine(Intro4("open doors using her spirit on the orbs, but she needs beware: this will strain her spirit faster"));
		
	}
	IEnumerator Intro4(string text_complete)
	{
		text4 = "";
		for(int i = 0; i < text_complete.Length; i++)
		{
			text4 += text_complete[i];
			yield return new WaitForSeconds(text_speed);
		}
		StartCoroutine(Intro5("accelerating her Youkai transformation."));
		
	}
	IEnumerator Intro5(string text_complete)
	{
		text5 = "";
		for(int i = 0; i < text_complete.Length; i++)
		{
			text5 += text_complete[i];
			yield return new WaitForSeconds(text_speed);
		}
		// Only from here on can a key press leave the title screen.
		play = true;
		
	}
	IEnumerator Move_sprites()
	{
		move = true;
		yield return new WaitForSeconds(1.5f);
		move = false;

	}
	
	void Update () 
	{
		// go stays true afterwards, so the intro chain starts only once.
		if(Input.anyKeyDown && go == false)
		{

			StartCoroutine(Intro1("Aiko died a violent death and her soul scattered. The anger in her spirit is turning her into a"));

			StartCoroutine("Move_sprites");
			go = true;
		}

		if(move)
		{
			ghost.transform.Translate(Vector2.up*Time.deltaTime*speed);
			monk.transform.Translate(Vector2.up*Time.deltaTime*speed);
		}

		if(go && Input.anyKey)
		{
			text_speed = text_speed_fast;
		}else
		{
			text_speed = text_speed_normal;
		}

		if(Input.anyKeyDown && play)
		{
			int level = Random.Range(1,5);

			Application.LoadLevel(level);
		}
	}
	void OnGUI()
	{
		if(go == false)
		{
			GUI.skin = skin;
			GUI.Label(new Rect(Screen.width/2-300, Screen.height/2-300,600, 200),"tama");
		}

		GUI.skin = skin2;
		// The five lines are drawn 50 pixels apart, starting at screen centre.
		GUI.Label(new Rect(Screen.width/2-700, Screen.height/2,1600, 100),text1);
		GUI.Label(new Rect(Screen.width/2-700, Screen.height/2 + 50,1600, 100),text2);
		GUI.Label(new Rect(Screen.width/2-700, Screen.height/2 + 100,1600, 100),text3);
		GUI.Label(new Rect(Screen.width/2-700, Screen.height/2 + 150,1600, 100),text4);
		GUI.Label(new Rect(Screen.width/2-700, Screen.height/2 + 200,1600, 100),text5);
	

		
	}
}
