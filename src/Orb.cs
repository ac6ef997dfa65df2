/*
 * Lets the tagged "P2" player pick up this piece while standing on it, which sets the shared "orb"
 * flag and destroys the piece; pickup is refused while one is already carried.
 */
using UnityEngine;

public class Orb : MonoBehaviour {

	private bool on_it;

	void Start () 
	{
		
	}
	

	void Update () 
	{
		if(on_it && PlayerPrefs.GetInt("orb") == 0 && (Input.GetKeyDown(KeyCode.Space) || 
		   Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton1)))
		{
			PlayerPrefs.SetInt("orb", 1);
			Destroy(gameObject);

		}


	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.CompareTag("P2"))
		{
			on_it = true;
		}
	}
	void OnTriggerExit2D(Collider2D c)
	{
		if(c.CompareTag("P2"))
		{
			on_it = false;
		}
	}
}
