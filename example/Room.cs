using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scene: creates the room's objects, as blank placeholders with no art, and
/// wires the scripts' public fields. Every object is a 1 x 1 box; the princess starts at (0, 0).
/// </summary>
public static class Room {

	public static GameStoryController Build () {
		Engine.NewScene ();
		//Camera tagged MainCamera
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		Camera cam = camera.AddComponent<Camera> ();

		//Things and characters she can walk to
		GameObject coin = Thing ("coin", 3, 0);
		GameObject swrdshld = Thing ("swrdshld", -3, 0);
		GameObject skull = Thing ("skull", -3, 3);
		GameObject spiderwolf = Thing ("spiderwolf", 0, 3);
		GameObject zombie = Thing ("zombie", 3, 3);
		GameObject key = Thing ("key", 0, -3);
		key.SetActive (false);
		GameObject boss = Placeholder ("boss", 0, 5);
		boss.SetActive (false);

		//The door, locked until the key is picked up
		GameObject bgwdoor = Placeholder ("bgwdoor", 0, -6);
		bgwdoor.AddComponent<EdgeCollider2D> ().enabled = false;

		//The princess
		GameObject princess = Placeholder ("princess", 0, 0);
		princess.AddComponent<Rigidbody2D> ();
		princess.AddComponent<BoxCollider2D> ();
		princess.AddComponent<PrincessController> ().door = bgwdoor;
		PlayerDestroyOnContact pickup = princess.AddComponent<PlayerDestroyOnContact> ();
		pickup.coin = coin;
		pickup.key = key;
		pickup.swrdshld = swrdshld;

		//Ali, beside her, with no collider
		GameObject brother = Placeholder ("brother", 1, 0);
		BrotherInBounds inBounds = brother.AddComponent<BrotherInBounds> ();
		inBounds.bottomLeft = new Vector2 (-5, -4);
		inBounds.topRight = new Vector2 (5, 4);
		inBounds.enabled = false;
		BrotherRunAway runAway = brother.AddComponent<BrotherRunAway> ();
		runAway.door = bgwdoor;
		runAway.enabled = false;

		//Dialogue box
		GameObject dialoguebox = new GameObject ("dialoguebox");
		Text dialogueText = dialoguebox.AddComponent<Text> ();
		dialoguebox.SetActive (false);

		//Story
		GameStoryController story = new GameObject ("GameStoryController").AddComponent<GameStoryController> ();
		story.cam = cam;
		story.bgwdoor = bgwdoor;
		story.dialoguebox = dialoguebox;
		story.dialogueText = dialogueText;
		story.coin = coin;
		story.swrdshld = swrdshld;
		story.spiderwolf = spiderwolf;
		story.key = key;
		story.boss = boss;
		story.princess = princess;
		story.zombie = zombie;
		story.skull = skull;
		story.brother = brother;
		return story;
	}

	static GameObject Placeholder (string name, float x, float y) {
		GameObject placeholder = new GameObject (name);
		placeholder.transform.position = new Vector3 (x, y);
		placeholder.AddComponent<SpriteRenderer> ();
		return placeholder;
	}

	static GameObject Thing (string name, float x, float y) {
		GameObject thing = Placeholder (name, x, y);
		thing.AddComponent<BoxCollider2D> ();
		return thing;
	}
}
