using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's scene is static and shared, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class RoomTests {

	/// <summary>
	/// The worked step is 3 units/s × 1/30 s = 0.1 per frame, so ten frames of RightArrow move her
	/// about one unit once the opening is over, and none while it shows.
	/// </summary>
	[Fact]
	public void OpeningShowsNineLinesOneEachReturnWithNourFrozenAndSetsAliRoaming () {
		Play play = new Play ();
		Vector3 start = play.Princess.position;
		play.Frames (10, KeyCode.RightArrow);
		Assert.Equal (start.x, play.Princess.position.x);
		play.Returns (3);
		GameObject brother = play.story.brother;
		Assert.False (brother.GetComponent<BrotherInBounds> ().enabled);
		play.Returns (1);
		Assert.True (brother.GetComponent<BrotherInBounds> ().enabled);
		play.Returns (5);

		Assert.Equal (9, play.shown.Count);
		Assert.StartsWith ("NOUR: Hey Ali... Where's mom and dad?", play.shown[0]);
		Assert.Equal ("NOUR: Okay Ali? Ali...? HEY", play.shown[3]);
		Assert.Equal ("ALI: BLOOD FOR THE BLOOD MOON", play.shown[8]);
		Assert.False (play.BoxShows);
		play.Frames (10, KeyCode.RightArrow);
		Assert.True (play.Princess.position.x > start.x + 0.5f);
		// Ali slides around, turning back at the edges of his rectangle
		play.Frames (300);
		// After 300 frames he must still be inside the rectangle Room.Build gave; one more frame
		// must change both coordinates, since both parts of his direction are always ±1.
		Vector3 ali = brother.transform.position;
		Assert.InRange (ali.x, -5f, 5f);
		Assert.InRange (ali.y, -4f, 4f);
		play.Frames (1);
		Assert.NotEqual (ali.x, brother.transform.position.x);
		Assert.NotEqual (ali.y, brother.transform.position.y);
	}

	[Fact]
	public void ArrowKeysWalkHerAndALineHoldsHerStillUntilItEnds () {
		Play play = Play.AfterOpening ();
		// Physics runs before Update, so the first frame's velocity is still zero and four frames
		// move her 0.4, inside the range.
		play.Frames (5, KeyCode.UpArrow);
		Assert.InRange (play.Princess.position.y, 0.3f, 0.5f);
		Assert.Equal (3f, play.story.princess.GetComponent<Rigidbody2D> ().velocity.y);

		play.WalkTo (play.story.coin);
		Vector3 frozen = play.Princess.position;
		// While the coin's lines show, held arrows must leave her exactly where she stopped.
		play.Frames (10, KeyCode.LeftArrow, KeyCode.DownArrow);
		Assert.Equal (frozen.x, play.Princess.position.x);
		Assert.Equal (frozen.y, play.Princess.position.y);
		// The coin has six lines and the first shows on contact, so five Returns reach the last
		// one and a fresh Return press closes it, with her still unmoved in that frame.
		play.Returns (5);
		play.Frames (1, KeyCode.Return);
		Assert.False (play.BoxShows);
		Assert.Equal (frozen.x, play.Princess.position.x);
		play.Frames (10, KeyCode.LeftArrow);
		Assert.True (play.Princess.position.x < frozen.x - 0.5f);
	}

	/// <summary>
	/// Shown[9] is the first text after the nine opening lines, the line shown on contact, so
	/// Returns(lines - 1) gathers the rest and one more Return closes the box. The destroyed thing
	/// compares equal to null, and the log holds console output, which Play redirects.
	/// </summary>
	[Theory]
	[InlineData ("coin", "You picked up a coin! You wonder if its made of real gold...?", "NOUR: That's gross dude.", 6)]
	[InlineData ("swrdshld", "You picked up a sword and sheild! You never know when they might come in handy.", "NOUR: Aw man... I like the sword too...", 4)]
	public void WalkingIntoAThingPicksItUpLogsItAndPlaysItsLines (string name, string first, string last, int lines) {
		Play play = Play.AfterOpening ();
		GameObject thing = name == "coin" ? play.story.coin : play.story.swrdshld;
		play.WalkTo (thing);
		Assert.True (thing == null);
		Assert.Contains (name, play.log.ToString ());
		List<string> said = play.Returns (lines - 1);
		said.Insert (0, play.shown[9]);
		play.Returns (1);

		Assert.Equal (lines, said.Count);
		Assert.StartsWith (first, said[0]);
		Assert.Equal (last, said[lines - 1]);
		Assert.False (play.BoxShows);
	}

	/// <summary>
	/// Here the first Return answers the prompt, so lines Returns give exactly the lines; after the
	/// closing Return one frame still touching brings the prompt back.
	/// </summary>
	[Theory]
	[InlineData ("skull", "EXAMINE SKULL PILE?", "NOUR (excited): Aw man! Incredible!", "Until you eventually wear each other out.", 12)]
	[InlineData ("zombie", "TALK TO ZOMBIE?", "NOUR (impatient): Hey whoever you are, how do we get out of here? Hello? Hel-", "NOUR (frustrated): That's vague. But fine, I will! Come on, Ali.", 14)]
	[InlineData ("spiderwolf", "TALK TO SPIDERWOLF?", "SPIDERWOLF (grimacing): sup", "NOUR (frustrated whisper): No, not this guy! Their- Ali? ...Argh.... nevermind, you never listen...", 15)]
	public void TouchingShowsThePromptReturnPlaysTheLinesAndEachTouchReplaysThem (string name, string prompt, string first, string last, int lines) {
		Play play = Play.AfterOpening ();
		GameObject character = name == "skull" ? play.story.skull : name == "zombie" ? play.story.zombie : play.story.spiderwolf;
		play.WalkTo (character);
		Assert.StartsWith (prompt, play.story.dialogueText.text);
		List<string> said = play.Returns (lines);
		Assert.Equal (lines, said.Count);
		Assert.Equal (first, said[0]);
		Assert.Equal (last, said[lines - 1]);
		play.Returns (1);
		play.Frames (1);
		Assert.StartsWith (prompt, play.story.dialogueText.text);

		// Walking away clears the prompt; touching again brings it and the lines back
		play.Walk (new Vector3 (0, 0), 15, () => false);
		// Two 1 x 1 boxes overlap only while both offsets are under one unit, so stepping away
		// ends the contact and must hide the box.
		Assert.False (play.BoxShows);
		play.WalkTo (character);
		Assert.StartsWith (prompt, play.story.dialogueText.text);
		Assert.Equal (first, play.Returns (1)[0]);
	}

	[Fact]
	public void AfterTheLastCoinLineTheBossSceneTheKeyAndTheDoorLeadToTheFightScreen () {
		Play play = Play.AfterOpening ();
		GameStoryController story = play.story;
		// Talk spends one extra Return on each prompt; the coin goes last with five Returns,
		// leaving its final line showing.
		play.Talk (story.zombie, 14);
		play.Talk (story.spiderwolf, 15);
		play.Talk (story.skull, 12);
		play.PickUp (story.swrdshld, 4);
		play.PickUp (story.coin, 5);
		// The coin gate holds while its last line shows
		play.Frames (60);
		Assert.Equal ("NOUR: That's gross dude.", story.dialogueText.text);
		play.Returns (1);

		// About a second later the boss lines play
		play.Frames (20);
		Assert.False (play.BoxShows);
		play.Frames (20);
		Assert.StartsWith ("NOUR: Aw man... That was everyone and everything, but still no key.", story.dialogueText.text);
		play.Returns (1);
		// The boss is shown after the first boss line and hidden again four lines later.
		Assert.True (story.boss.activeSelf);
		play.Frames (20);
		play.Returns (4);
		Assert.False (story.boss.activeSelf);
		play.Returns (2);
		// Ali's roaming is switched off and his run to the door switched on.
		Assert.False (story.brother.GetComponent<BrotherInBounds> ().enabled);
		Assert.True (story.brother.GetComponent<BrotherRunAway> ().enabled);
		List<string> said = play.Returns (1);
		Assert.Equal ("NOUR: Ali... I have to go after him!", said[0]);
		play.Returns (1);
		Assert.False (play.BoxShows);

		// Ali reaches the door and is gone; the key shows a second after the scene
		play.Frames (25);
		// After 25 frames the key is still hidden, and 100 frames later it is shown, Ali has been
		// deactivated at the door, and the door's collider is still off.
		Assert.False (story.key.activeSelf);
		play.Frames (100);
		Assert.True (story.key.activeSelf);
		Assert.False (story.brother.activeSelf);
		Assert.False (story.bgwdoor.GetComponent<EdgeCollider2D> ().enabled);
		said = play.PickUp (story.key, 1);
		Assert.True (story.key == null);
		Assert.True (story.bgwdoor.GetComponent<EdgeCollider2D> ().enabled);
		Assert.Equal (new[] { "You picked up a key!\n\nPress [return]", "Now you can exit this room! Go get your brother back!" }, play.shown.GetRange (play.shown.Count - 2, 2));
		play.Returns (1);

		// Leaving: she is removed, and a quarter second later the next level is loaded
		play.WalkTo (story.bgwdoor);
		// Entering the unlocked door destroys her, and a destroyed object equals null.
		Assert.True (story.princess == null);
		play.Frames (5);
		// The level name must appear between 5 and 10 frames, that is between 1/6 s and 1/3 s.
		Assert.Null (Application.loadedLevelName);
		play.Frames (5);
		Assert.Equal ("FightScreen", Application.loadedLevelName);
	}

	/// <summary>
	/// The talks end at the zombie, so after 60 frames she still touches it and its prompt stays;
	/// only once she walks off do 40 frames bring the boss lines.
	/// </summary>
	[Fact]
	public void TheBossSceneWaitsWhileSheStillTouchesACharacter () {
		Play play = Play.AfterOpening ();
		GameStoryController story = play.story;
		play.PickUp (story.coin, 6);
		play.PickUp (story.swrdshld, 4);
		play.Talk (story.skull, 12);
		play.Talk (story.spiderwolf, 15);
		play.Talk (story.zombie, 14);
		play.Frames (60);
		Assert.StartsWith ("TALK TO ZOMBIE?", story.dialogueText.text);
		play.Walk (new Vector3 (0, 0), 15, () => false);
		play.Frames (40);
		Assert.StartsWith ("NOUR: Aw man... That was everyone", story.dialogueText.text);
	}

	[Fact]
	public void SheIsDrawnInFrontWhenTheOthersBaseIsHigherBehindWhenLowerAndLevelOnATie () {
		Play play = Play.AfterOpening ();
		SpriteRenderer sprite = play.story.princess.GetComponent<SpriteRenderer> ();
		// Every box is 1 x 1, so comparing bases comes down to comparing y: at 2.5 below the
		// skull's 3 she gets 3, at 3.5 above the zombie's 3 she gets 1, and level with the
		// spiderwolf she gets 2, while each other stays at 2.
		foreach ((GameObject other, Vector3 spot, int order) in new[] {
			(play.story.skull, new Vector3 (-3, 2.5f), 3),
			(play.story.zombie, new Vector3 (3, 3.5f), 1),
			(play.story.spiderwolf, new Vector3 (0.5f, 3), 2) }) {
			play.Princess.position = spot;
			play.Frames (2);
			Assert.Equal (order, sprite.sortingOrder);
			Assert.Equal (2, other.GetComponent<SpriteRenderer> ().sortingOrder);
		}
		// A trigger with nothing drawn is touched but not sorted against
		GameObject zone = new GameObject ("zone");
		zone.AddComponent<BoxCollider2D> ();
		play.Princess.position = new Vector3 (0, 0);
		play.Frames (2);
		Assert.Equal (zone, play.story.princess.GetComponent<PlayerDestroyOnContact> ().collided);
	}

	[Fact]
	public void EscapeQuits () {
		Play play = new Play ();
		Assert.False (Application.quitCalled);
		play.Frames (1, KeyCode.Escape);
		Assert.True (Application.quitCalled);
	}

	[Fact]
	public void ReturnWithNothingShowingTheHiddenKeyAndTheLockedDoorDoNothing () {
		Play play = Play.AfterOpening ();
		// A Return with no box showing brings up no text.
		Assert.Empty (play.Returns (1));
		Assert.False (play.BoxShows);
		// The key is inactive, so Triggers skips it and WalkTo uses its full 300 frames without
		// picking it up; the door's disabled collider is skipped the same way, so she survives and
		// no level loads.
		play.WalkTo (play.story.key);
		Assert.True (play.story.key != null);
		Assert.False (play.BoxShows);
		play.WalkTo (play.story.bgwdoor);
		Assert.True (play.story.princess != null);
		play.Frames (30);
		Assert.Null (Application.loadedLevelName);
	}
}
