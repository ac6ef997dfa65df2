/*
 * While the tagged "P1" player stands on it and holds a button, sets the shared "switch" flag,
 * plays the blue clip and hides the door; releasing the button or leaving undoes all three.
 */
using UnityEngine;

public class Switch : MonoBehaviour {

	private bool on_it;
	public GameObject door;
	public Animator anims;

	void Start () 
	{

	}
	

	void Update () 
	{
		if(on_it && PlayerPrefs.GetInt("gameover") < 1 && PlayerPrefs.GetInt("ritual")<1)
		{
			// The flag set here makes GameController shorten the health drain interval, so holding
			// costs health faster. Nothing reacts while the game is over or a ritual runs.
			if(Input.GetKey(KeyCode.Space)|| Input.GetKey(KeyCode.Joystick1Button0) || 
			   Input.GetKey(KeyCode.Joystick1Button1)|| Input.GetKey(KeyCode.Joystick1Button2)||
			   Input.GetKey(KeyCode.Joystick1Button3))
			{
				PlayerPrefs.SetInt("switch", 1);
				anims.Play("switch_blue");
				door.SetActive(false);

            }else if(Input.GetKeyUp(KeyCode.Space)|| Input.GetKeyUp(KeyCode.Joystick1Button0) ||
                       Input.GetKeyUp(KeyCode.Joystick1Button1)|| Input.GetKeyUp(KeyCode.Joystick1Button2)||
			         Input.GetKeyUp(KeyCode.Joystick1Button3))
			{

				PlayerPrefs.SetInt("switch", 0);
				anims.Play("switch_red");
                 door.SetActive(true);
        }
		}


	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.CompareTag("P1"))
		{
			on_it = true;

		}
	}
	void OnTriggerExit2D(Collider2D c)
	{
		if(c.CompareTag("P1"))
		{
			on_it = false;
			PlayerPrefs.SetInt("switch", 0);
			anims.Play("switch_red");
			door.SetActive(true);

		}
	}
}
