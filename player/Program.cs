// The start: does the engine's part. Builds the title (scene 0) and the levels (1 to 4) in code,
// runs frames from typed lines and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static void Main()
	{
		Engine.build = Build;
		Engine.Load(0);
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Play(line);
			Print();
		}
	}

	/// <summary>
	/// Holds the keys and axis values of "frames [KeyCode ...] [Axis=value ...]" for that many
	/// frames.
	/// </summary>
	public static void Play(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Input.held.Clear();
		Input.axes.Clear();
		foreach(string word in words.Skip(1))
		{
			string[] axis = word.Split('=');
			if(axis.Length == 2)
			{
				Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
			}else
			{
				Input.held.Add(Enum.Parse<KeyCode>(word));
			}
		}
		Engine.Run(int.Parse(words[0]));
	}

	static void Print()
	{
		Console.WriteLine("scene " + Engine.scene);
		foreach(string label in Engine.labels.Where(l => !string.IsNullOrEmpty(l)))
		{
			Console.WriteLine("  \"" + label + "\"");
		}
		foreach(GameObject o in Engine.objects)
		{
			Animator anims = o.GetComponent<Animator>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.00}, {2:0.00}){3}{4}{5}",
				o.name, o.transform.position.x, o.transform.position.y, o.activeSelf ? "" : " inactive",
				anims == null ? "" : " clip " + anims.clip, sprite == null ? "" : " sprite " + sprite.sprite?.name));
		}
	}

	/// <summary>
	/// Builds scene 0, the title, or level 1 to 4, whose tombstone takes as many orbs as its number.
	/// </summary>
	public static void Build(int scene)
	{
		if(scene == 0)
		{
			Title title = Add("title", 0, 0).AddComponent<Title>();
			title.ghost = Add("ghost", -2, -3);
			title.ghost.AddComponent<SpriteRenderer>().sprite = Blank("ghost");
			title.monk = Add("monk", 2, -3);
			title.monk.AddComponent<SpriteRenderer>().sprite = Blank("monk");
			title.skin = title.skin2 = new GUISkin();
			Title_2 title_2 = title.gameObject.AddComponent<Title_2>();
			title_2.title = title;
			title_2.skin = title.skin;
			return;
		}
		// The goal updates before GameController, so the health a delivery adds is capped in the same
		// frame.
		GameObject stone = Add("goal", 0, -4);
		stone.AddComponent<Collider2D>();
		Goal goal = stone.AddComponent<Goal>();
		goal.max = scene;
		goal.skin = new GUISkin();
		goal.tombstone = stone.AddComponent<SpriteRenderer>();
		// Each max m owns m+1 states in a row, from empty to full.
		goal.tombstone_states = new Sprite[20];
		for(int m = 1, i = 0; m <= 5; m++)
		{
			for(int n = 0; n <= m; n++, i++)
			{
				goal.tombstone_states[i] = Blank("tombstone " + n + "/" + m);
			}
		}

		GameController gc = Add("GameController", 0, 0).AddComponent<GameController>();
		gc.skin = goal.skin;
		gc.buttons_bg = new Texture2D();
		gc.buttons_back = Add("buttons_back", 0, 2);
		gc.buttons_back.SetActive(false);
		gc.spawn_position = Add("spawn_position", 0, 2).transform;
		gc.button_go = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			gc.button_go[i] = new GameObject("button_" + i);
		}
		gc.anims_door = Add("exit_door", 0, -6).AddComponent<Animator>();
		gc.buttons_amount = 4;

		Player("ghost", -4, "P1");
		Player("monk", 0, "P2");
		for(int i = 1; i <= scene; i++)
		{
			GameObject orb = Add("orb " + i, 3 * i, 4);
			orb.AddComponent<Collider2D>();
			orb.AddComponent<Orb>();
		}
		GameObject button = Add("switch", -8, 0);
		button.AddComponent<Collider2D>();
		Switch s = button.AddComponent<Switch>();
		s.anims = button.AddComponent<Animator>();
		s.door = Add("door", 3, 2);
	}

	static void Player(string name, float x, string tag)
	{
		GameObject o = Add(name, x, 0);
		o.tag = tag;
		o.AddComponent<Collider2D>();
		Controls controls = o.AddComponent<Controls>();
		controls.speed = 5;
		controls.anims = o.AddComponent<Animator>();
	}

	static GameObject Add(string name, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector2(x, y);
		Engine.objects.Add(o);
		return o;
	}

	/// <summary>
	/// Missing art: a blank placeholder that only has a name.
	/// </summary>
	static Sprite Blank(string name)
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}
}
