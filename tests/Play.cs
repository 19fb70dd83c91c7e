using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the room that the program builds, through the stand-in's frame step, as a player would.
/// </summary>
class Play {
	public readonly GameStoryController story = Room.Build ();
	public readonly StringWriter log = new StringWriter ();
	public readonly List<string> shown = new List<string> ();
	string last = string.Empty;

	public Play () {
		Console.SetOut (log);
		Frames (1);
	}

	// The room once the nine opening lines are dismissed.
	public static Play AfterOpening () {
		Play play = new Play ();
		play.Returns (9);
		return play;
	}

	public Transform Princess => story.princess.transform;
	public bool BoxShows => story.dialoguebox.activeSelf;

	// Frames of 1/30 s with the keys held; records each new text the box shows, as the program prints it.
	public void Frames (int count, params KeyCode[] keys) {
		for (int i = 0; i < count; i++) {
			Engine.Frame (1 / 30f, keys);
			if (story.dialogueText.text != last) {
				last = story.dialogueText.text;
				if (last != string.Empty) {
					shown.Add (last);
				}
			}
		}
	}

	// Fresh presses of Return, each one frame held and one not; gives the texts they brought up.
	public List<string> Returns (int count) {
		int before = shown.Count;
		for (int i = 0; i < count; i++) {
			Frames (1, KeyCode.Return);
			Frames (1);
		}
		return shown.Skip (before).ToList ();
	}

	// Holds the arrow keys toward the target until she touches it or is gone (at most ten seconds).
	public void WalkTo (GameObject target) {
		PlayerDestroyOnContact contact = story.princess.GetComponent<PlayerDestroyOnContact> ();
		Walk (target.transform.position, 300, () => contact.collided == target || story.princess == null);
	}

	// Holds the arrow keys toward the spot for some frames, or until she has arrived, then lets go.
	public void Walk (Vector3 spot, int frames, Func<bool> arrived) {
		for (int i = 0; i < frames && !arrived (); i++) {
			Vector3 d = spot - Princess.position;
			List<KeyCode> keys = new List<KeyCode> ();
			if (Math.Abs (d.x) > 0.5f) {
				keys.Add (d.x > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
			}
			if (Math.Abs (d.y) > 0.5f) {
				keys.Add (d.y > 0 ? KeyCode.UpArrow : KeyCode.DownArrow);
			}
			Frames (1, keys.ToArray ());
		}
		Frames (1);
	}

	// Walks into the thing and dismisses its lines.
	public List<string> PickUp (GameObject thing, int lines) {
		WalkTo (thing);
		return Returns (lines);
	}

	// Walks up to the character, starts the dialogue and dismisses its lines.
	public List<string> Talk (GameObject character, int lines) {
		WalkTo (character);
		return Returns (lines + 1);
	}
}
