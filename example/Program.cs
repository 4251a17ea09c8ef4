/*
 * Reads commands from a text stream, one per line, and turns each one into simulated input, a
 * message sent to a scene object, or a printed state line, advancing Player frame by frame. Run
 * resets Player, gives it the level list and the Levels.Build builder, registers the layer
 * numbers, and loads level 0 before reading any input. Most commands end with one Player.Frame
 * call, some passing an action to run in that frame. The pressed field carries the target of a
 * down command to the next up command. A bad number or a missing word is reported as a bad line,
 * and reading continues.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: starts the game at level 0 and turns each line of input into what a player does.
/// </summary>
public static class Host
{
	/// <summary>
	/// Set by Down and cleared by Up. It is null when the press named no object.
	/// </summary>
	static GameObject pressed;

	static void Main()
	{
		Run(Console.In, Console.Out);
	}

	public static void Run(TextReader input, TextWriter output)
	{
		Player.Reset();
		Player.Out = output;
		Player.Levels = Levels.Names;
		Player.Build = Levels.Build;
		// These numbers are what LayerMask.NameToLayer returns; any other layer name gives -1.
		Player.Layers["Player"] = 8;
		Player.Layers["Dontcare"] = 10;
		pressed = null;
		Player.Load(Levels.Names[0]);
		string line;
		while ((line = input.ReadLine()) != null) {
			try {
				// Text after '#' is dropped and empty words are removed, so blank lines and
				// comment-only lines give an empty array and do nothing.
				Command(line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries), line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Player.Print("bad line: " + line);
			}
		}
	}

	static void Command(string[] w, string line)
	{
		if (w.Length == 0)
			return;
		switch (w[0]) {
		case "load":
			if (!Levels.Names.Contains(w[1])) {
				Player.Print("no level " + w[1]);
				return;
			}
			// The stub only records the pending level here; the load happens at the end of the
			// frame that follows.
			Application.LoadLevel(w[1]);
			Player.Frame();
			break;
		case "wait":
			// Seconds are rounded to whole frames: with a DeltaTime of 0.02, "wait 1" runs 50
			// frames, and a wait shorter than half a frame runs none.
			for (int i = (int)Math.Round(float.Parse(w[1]) / Player.DeltaTime); i > 0; i--)
				Player.Frame();
			break;
		case "key":
		case "release":
			foreach (var name in w.Skip(1)) {
				KeyCode key;
				if (!Enum.TryParse(name, out key))
					Player.Print("unknown key " + name);
				else if (w[0] == "key")
					Input.Press(key);
				else
					Input.Release(key);
			}
			// All keys named in one command appear as down, or up, during the same single frame.
			Player.Frame();
			break;
		case "mouse":
			// The coordinates are in world units and are converted to screen pixels through the
			// main camera.
			Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0));
			Player.Frame();
			break;
		case "down":
			Down(w);
			break;
		case "up":
			Up();
			break;
		case "click":
			// Up is skipped only when a named object was not found, so a misspelled name leaves
			// the button state unchanged.
			if (Down(w))
				Up();
			break;
		case "enter":
		case "exit":
			Send(w[1], w[0] == "enter" ? "OnMouseEnter" : "OnMouseExit", null);
			break;
		case "hit":
			Contact(w, "OnCollisionEnter2D");
			break;
		case "touch":
			Contact(w, "OnTriggerEnter2D", "OnTriggerStay2D");
			break;
		case "call":
			var target = Find(w[1]);
			if (target != null)
				Player.Frame(() => {
					// The optional fourth word is parsed as an int and sent as the message
					// argument.
					if (!target.SendMessage(w[2], w.Length > 3 ? (object)int.Parse(w[3]) : null))
						Player.Print("no method " + w[2] + " on " + w[1]);
				});
			break;
		case "show":
			Show(w[1]);
			break;
		default:
			Player.Print("unknown command: " + line);
			break;
		}
	}

	static GameObject Find(string name)
	{
		var go = GameObject.Find(name);
		if (go == null)
			Player.Print("no object " + name);
		return go;
	}

	/// <summary>
	/// With no name, this presses the button at the current mouse position. With a name, it first
	/// moves the mouse onto the object and then sends OnMouseDown during the frame. It returns
	/// false only when the named object is missing.
	/// </summary>
	static bool Down(string[] w)
	{
		var go = w.Length > 1 ? Find(w[1]) : null;
		if (w.Length > 1 && go == null)
			return false;
		if (go != null)
			Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
		pressed = go;
		Input.Button(true);
		Player.Frame(() => {
			if (go != null)
				go.SendMessage("OnMouseDown");
		});
		return true;
	}

	static void Up()
	{
		var go = pressed;
		pressed = null;
		Input.Button(false);
		Player.Frame(() => {
			// OnMouseUp goes to the pressed object only while it is still listed in
			// Player.Objects.
			if (go != null && Player.Objects.Contains(go))
				go.SendMessage("OnMouseUp");
		});
	}

	static void Send(string name, string method, object value)
	{
		var go = Find(name);
		if (go == null)
			return;
		Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
		Player.Frame(() => go.SendMessage(method, value));
	}

	/// <summary>
	/// Both objects get each message, with the other's collision or collider.
	/// </summary>
	static void Contact(string[] w, params string[] methods)
	{
		var a = Find(w[1]);
		var b = Find(w[2]);
		if (a == null || b == null)
			return;
		Player.Frame(() => {
			foreach (var method in methods) {
				a.SendMessage(method, Other(b, method));
				b.SendMessage(method, Other(a, method));
			}
		});
	}

	static object Other(GameObject go, string method)
	{
		// Collision messages get a new Collision2D naming the other object. Trigger messages get
		// the other object's Collider2D, which is null when it has none.
		return method.StartsWith("OnCollision") ? new Collision2D { gameObject = go } : go.GetComponent<Collider2D>();
	}

	static void Show(string name)
	{
		// Falls back to Player.Objects so that inactive objects, which Find skips, can still be
		// shown.
		var go = GameObject.Find(name) ?? Player.Objects.FirstOrDefault(g => g.name == name);
		if (go == null) {
			Player.Print("no object " + name);
			return;
		}
		var line = "show " + name + ": active " + go.activeSelf + ", position " + go.transform.position + ", scale " + go.transform.localScale.x.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		var sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null)
			line += ", sprite " + (sprite.sprite != null ? sprite.sprite.name : "none") + ", colour " + sprite.color;
		if (go.rigidbody2D != null)
			line += ", kinematic " + go.rigidbody2D.isKinematic;
		if (go.GetComponent<TextMesh>() != null)
			line += ", text \"" + go.GetComponent<TextMesh>().text + "\"";
		if (go.GetComponent<Image>() != null)
			line += ", fill " + go.GetComponent<Image>().fillAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		Player.Print(line);
		Player.Frame();
	}
}
