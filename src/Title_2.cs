/*
 * Shows a start prompt below screen centre until the Title component's go flag turns true.
 */
using UnityEngine;

public class Title_2 : MonoBehaviour {

	public Title title;
	public GUISkin skin;


	void Start () {
	
	}

	void Update () {
	
	}
	void OnGUI()
	{
		GUI.skin = skin;
		if(title.go == false)
		{
			GUI.Label(new Rect(Screen.width/2-300, Screen.height/2+150,600, 200),"Press any key to start");
		}
	}
}
