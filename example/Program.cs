using System;
using System.Collections.Generic;
using UnityEngine;

// Plays the room from standard input. A line is "[frames] [KeyCode ...]": it holds the named keys
// for that many frames (1 when no number is given), then plays one frame with no key.
GameStoryController story = Room.Build ();
string shown = string.Empty;
KeyCode[] none = new KeyCode[0];
Frame (none);
string line;
while (!Ended () && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = words.Length > 0 && int.TryParse (words[0], out int count) ? count : 1;
	List<KeyCode> keys = new List<KeyCode> ();
	foreach (string word in words) {
		if (Enum.TryParse (word, out KeyCode key) && Enum.IsDefined (key)) {
			keys.Add (key);
		}
	}
	for (int i = 0; i < frames && !Ended (); i++) {
		Frame (keys.ToArray ());
	}
	if (!Ended ()) {
		Frame (none);
	}
}
if (Application.loadedLevelName != null) {
	Console.WriteLine ("level loaded: " + Application.loadedLevelName);
}

// One frame of 1/30 s; prints the dialogue box's text whenever it changes to something not empty.
void Frame (KeyCode[] keys) {
	Engine.Frame (1 / 30f, keys);
	if (story.dialogueText.text != shown) {
		shown = story.dialogueText.text;
		if (shown != string.Empty) {
			Console.WriteLine (shown);
		}
	}
}

bool Ended () => Application.quitCalled || Application.loadedLevelName != null;
