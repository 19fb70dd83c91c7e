using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs the story as parallel coroutines. Each line waits for a fresh Return press, and the player
/// is frozen on every frame a line is on screen.
/// </summary>
public class GameStoryController : MonoBehaviour {
	//Camera object to track game's camera
	public Camera cam;

	//Background White Door object
	public GameObject bgwdoor;

	//Dialogue box
	public GameObject dialoguebox;
	public Text dialogueText;

	//Coin object
	public GameObject coin;
	/// <summary>
	/// Becomes true only after the whole coin dialogue has ended.
	/// </summary>
	private bool coinpickedup = false;

	//Sword and Shield object
	public GameObject swrdshld;
	/// <summary>
	/// Becomes true as soon as the pickup line first shows.
	/// </summary>
	private bool snspickedup = false;

	//Spiderwolf object
	public GameObject spiderwolf;
	/// <summary>
	/// Set after the last spiderwolf line is dismissed.
	/// </summary>
	private bool talkedtospiderwolf = false;
	//The running spiderwolf dialogue, so that it can be stopped
	private IEnumerator spiderwolfDialogue;

	//Key object
	public GameObject key;
	/// <summary>
	/// Becomes true on the first frame of the pickup line.
	/// </summary>
	private bool keypickedup = false;

	//Boss object
	public GameObject boss;
	/// <summary>
	/// Starts false and is set at the end of BossDialogue1.
	/// </summary>
	private bool bossD1;

	//Princess (Player) object
	public GameObject princess;
	/// <summary>
	/// Rewritten on every frozen frame by stopPlayerMovement and read by resumePlayerMovement.
	/// </summary>
	private Vector3 lastposition;

	//Zombie object
	public GameObject zombie;
	/// <summary>
	/// Set after Dave's last line is dismissed.
	/// </summary>
	private bool talkedtozomb = false;

	//Skull object
	public GameObject skull;
	/// <summary>
	/// Set after the last skull line is dismissed.
	/// </summary>
	private bool examinedskull = false;

	//Brother object
	public GameObject brother;

	// Use this for initialization
	void Start () {
		// Falls back to the camera tagged MainCamera. Camera.main is null if there is none.
		if (cam == null) {
			cam = Camera.main;
		}
		// All dialogue coroutines start together and run side by side, each waiting for its own
		// trigger. GameChronology starts the opening and sequences the end of the game.
		StartCoroutine (DialogueCoin ());
		StartCoroutine (DialogueSkull ());
		StartCoroutine (DialogueSwordShield ());
		StartCoroutine (DialogueKey ());
		StartCoroutine (spiderwolfDialogue = DialogueSpiderWolf ());
		StartCoroutine (DialogueZombie ());
		StartCoroutine (GameChronology ());
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Application.Quit has no effect in the editor, only in a built player.
			Application.Quit();
		}
	}

	/// <summary>
	/// Called on every frame a line is on screen, not once per line. It turns off
	/// PrincessController, asks the body to move to the spot it already holds, and records that
	/// spot, so lastposition always holds the position from the last frozen frame.
	/// </summary>
	public void stopPlayerMovement() {
		princess.GetComponent<PrincessController>().enabled = false;
		princess.GetComponent<Rigidbody2D>().MovePosition(princess.GetComponent<Transform>().position);
		lastposition = princess.GetComponent<Transform>().position;
	}

	/// <summary>
	/// Snaps the princess back to lastposition as her controller comes back on, so any drift during
	/// the frozen frames is undone. This is only meaningful after stopPlayerMovement has run at
	/// least once, because before that lastposition is Vector3.zero.
	/// </summary>
	public void resumePlayerMovement() {
		princess.GetComponent<PrincessController>().enabled = true;
		princess.GetComponent<Transform>().position = lastposition;
	}

	public void dialogueBoxAndTextOff(){
		//Sets the dialoguebox inactive and empties its text
		dialoguebox.SetActive (false);
		dialogueText.text = string.Empty;
	}

	public void dialogueBoxAndTextOn(string str){
		//Sets the dialoguebox active and updates its text to the string given
		dialoguebox.SetActive (true);
		dialogueText.text = str;
	}

	/// <summary>
	/// Each line shows and freezes until Return goes down, then that press is consumed for one
	/// frame. The final dismissal closes the box and restores movement.
	/// </summary>
	public IEnumerator OpeningDialogue() {
		//Nour says, "Hey Ali.. where's mom and dad?"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Hey Ali... Where's mom and dad?\n\nPRESS [return] FOR MORE DIALOGUE");
			stopPlayerMovement ();
			yield return null;
		}
		// GetKeyDown is true only in the frame the key went down, so this loop runs exactly once,
		// in the same frame the line above was dismissed, and then yields. Without it the next
		// line's loop would see the same press and be skipped at once. Every other empty-text loop
		// in this class does the same job. For example, Return pressed in frame 40 ends the line
		// above and blanks the box in frame 40, and the next line shows from frame 41.
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Ali's not listening because he's distracted, and says "I don't know, huh?"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI (distracted): Huh? I dunno Nour, I was just following you. Hey what a cool room. That looks like bones over there! Sweet!!!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour says, "Bones are sweet. Stay close while I check this place out? We can run away after."
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Hmmm. Bones are pretty sweet. But stay close while I check this place out... I'm detecting some shifty characters in here! So don't run off, okay?");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour catches Ali running off to slide around, and says, "Ali? HEY!"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Okay Ali? Ali...? HEY");
			stopPlayerMovement ();
			yield return null;
		}
		//Ali starts moving around within bounds
		brother.GetComponent<BrotherInBounds> ().enabled = true;

		//Ali says, "Huh? Yeah. What'd you say? Aw, I can do it!"
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI (still distracted): Huh? Yeah. What'd you say? Sure! I can do that!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR (annoyed): Ugh. Unbelievable...");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour says, "Okay then, let's check this place out and find mom and dad!"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR (determined): Okay then, let's check this place out and find mom and dad!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour says remembering the Blood Moon Room 
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR (smirking): Can't be worse than the Blood Moon Room! Those scarers were hard to ditch, but at least they had some cool realistic werewolf costumes!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Ali yells "BLOOD FOR THE BLOOD MOON"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI: BLOOD FOR THE BLOOD MOON");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}
		dialogueBoxAndTextOff ();
		resumePlayerMovement ();
	}

	public IEnumerator DialogueCoin() {
		//Wait until the coin is picked up
		while (coin != null) {
			yield return null;
		}
		while (!Input.GetKeyDown (KeyCode.Return)) {
			if (coin == null && coinpickedup == false) {
				dialogueBoxAndTextOn ("You picked up a coin! You wonder if its made of real gold...?\n\nPress [return] for more dialogue");
				stopPlayerMovement ();
			}
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Ali bites the coin
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI bites the coin to test it before you can stop him.");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour says "Ali you shouldn't do that, you don't know where it's been"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Ali, you shouldn't do that... you don't know where its been...");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Ali says it tastes like a cookie
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI (chewing): Hmmmm..... It tastes like a cookie, not gold!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Ali spits it out
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI: Maybe an older cookie though so I'm gonna spit it out! *bleh*");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour says "That's gross dude."
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: That's gross dude.");
			stopPlayerMovement ();
			yield return null;
		}
		// Set only after the last coin line is dismissed, so GameChronology's coin gate holds for
		// the whole coin dialogue.
		coinpickedup = true;
		dialogueBoxAndTextOff ();
		resumePlayerMovement ();
	}

	public IEnumerator DialogueSwordShield() {
		//Wait until the sword and shield are picked up
		while (swrdshld != null) {
			yield return null;
		}
		while (!Input.GetKeyDown (KeyCode.Return)) {
			if (swrdshld == null && snspickedup == false) {
				dialogueBoxAndTextOn ("You picked up a sword and sheild! You never know when they might come in handy.\n\nPress [return] for more dialogue");
				stopPlayerMovement ();
				// Raised on the first frame of this line rather than at the end, so
				// GameChronology's wait on snspickedup ends while this dialogue is still running.
				snspickedup = true;
			}
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour says "Sweet!"
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Sweet!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Ali calls the sword
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI: I call the sword!!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Nour wanted the sword too
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Aw man... I like the sword too...");
			stopPlayerMovement ();
			yield return null;
		}
		dialogueBoxAndTextOff ();
		resumePlayerMovement ();
	}

	public IEnumerator DialogueKey() {
		//Wait until the key is picked up
		while (key != null) {
			yield return null;
		}
		while (!Input.GetKeyDown (KeyCode.Return)) {
			if (key == null && keypickedup == false) {
				dialogueBoxAndTextOn ("You picked up a key!\n\nPress [return]");
				stopPlayerMovement ();
				// Raised on the first frame, so the branch runs once and the follow-up line below
				// is allowed to show. The loop itself still waits for Return.
				keypickedup = true;
			}
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//Tell the player the room can now be exited
		while (!Input.GetKeyDown (KeyCode.Return)) {
			if (key == null && keypickedup == true) {
				dialogueBoxAndTextOn ("Now you can exit this room! Go get your brother back!");
				stopPlayerMovement ();
			}
			yield return null;
		}
		dialogueBoxAndTextOff ();
		resumePlayerMovement ();
	}

	public IEnumerator DialogueSkull() {
		//Wait until the princess touches the skull pile
		while (princess != null && (princess.GetComponent<PlayerDestroyOnContact> ().collided == null || princess.GetComponent<PlayerDestroyOnContact> ().collided != skull)) {
			yield return null;
		}
		//Dialogue prompt
		while (princess != null && princess.GetComponent<PlayerDestroyOnContact> ().collided == skull) {
			dialogueBoxAndTextOn ("EXAMINE SKULL PILE?\n\nPRESS [return] TO START DIALOGUE");
			if (Input.GetKeyDown (KeyCode.Return)) {
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Nour is excited
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (excited): Aw man! Incredible!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali is even more excited
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI (double excited): OH MY GOSH!!!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR:  Skulls are so cool... I love Halloween...");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali says "No, I think I love Halloween more than you do Nour!"
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI (smug): You may love Halloween Nour but I love it more!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali Says "Besides you're too careful even in this haunted house! You have to have fun in your favorite places! Sometimes I think you don't know how to fun!!"
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI: Besides you're too careful even in this haunted house! You have to have fun in your favorite places! Sometimes I think you don't know how to have fun!!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali says "You wouldn't let me touch anything in the Tourture Room!"
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI: You wouldn't let me touch anything in the Tourture Room, and that was super lame! There was so much cool stuff in there!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour says shut up i do too know how to have fun, and that I love Halloween as much as or more than you!
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (peeved): Hey shut up! You could have hurt yourself on those things. I do know how to have fun, and I love Halloween just as much or more than you! Let's say more! Yeah!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali: "Nuh-UH! Me! I love it more!" Nour: "No me!" Ali: "NO ME!"
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI (not having it): Nuh-UH! Me! I love it more!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR: No me!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI: NO ME!!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//this goes on and on...
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("This arguing goes on, and on, and on....");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//until you wear eachother out
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("Until you eventually wear each other out.");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				examinedskull = true;
				dialogueBoxAndTextOff ();
				resumePlayerMovement ();
			}
			// If she is still touching the pile when the dialogue ends, the prompt comes back on
			// the next frame.
			yield return null;
		}
		//Nour moves away from skull stops prompting
		dialogueBoxAndTextOff ();
		yield return new WaitForSeconds (0.2f);
		// The coroutine restarts itself, so the prompt returns on the next touch and the whole
		// dialogue can be replayed. examinedskull stays true. The 0.2 second pause keeps the box
		// off briefly before the next wait begins.
		StartCoroutine (DialogueSkull ());
	}

	public IEnumerator DialogueZombie() {
		//Wait until the princess touches the zombie
		while (princess != null && (princess.GetComponent<PlayerDestroyOnContact> ().collided == null || princess.GetComponent<PlayerDestroyOnContact> ().collided != zombie)) {
			yield return null;
		}
		//Dialogue prompt
		while (princess != null && princess.GetComponent<PlayerDestroyOnContact> ().collided == zombie) {
			dialogueBoxAndTextOn ("TALK TO ZOMBIE?\n\nPRESS [return] TO START DIALOGUE");
			if (Input.GetKeyDown (KeyCode.Return)) {
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Nour asks how to get out of here
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (impatient): Hey whoever you are, how do we get out of here? Hello? Hel-");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//The zombie answers slowly
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ZOMBIE: ........Hello");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//The zombie introduces himself and says they need a key
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ZOMBIE: .........My Name Is Dave.......... You Need........ A Key......");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Nour asks Dave to cut the act
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (annoyed): Okay... Dave, how do we get the key? And can you cut the act for a second? I know you're supposed to be a zombie but do you really have to talk so slow!?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali takes Dave's side
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI: Aw Nour, let Dave be!! So we need a key Zombie Dave? Is that right? Where do you buy your fake blood? I like your clothes, they're very fancy!! I'm a pirate for halloween!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Dave insists he is a real zombie
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ZOMBIE DAVE: .......Act? I'm Actually ...... A Zombie..... Last Time...... I Checked.......");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Ali believes him, Nour doesn't
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI: WHOA!! Nour he's a REAL zombie!! You're a real zombie?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR: Pfft. Yeah right, Zombie Dave! Who did you even used to be?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Dave used to be a college student
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ZOMBIE DAVE: ..............A College Student............");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (laughs): Haha! Then you were always a zombie, Zombie Dave! Everyone knows college students don't get any sleep!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Dave agrees
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ZOMBIE DAVE: ............. It's True ............. They Don't");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR: Anyway, how do we get the key?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ZOMBIE DAVE: ........ Ask Around");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Nour decides to ask around
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (frustrated): That's vague. But fine, I will! Come on, Ali.");
					stopPlayerMovement ();
					yield return null;
				}
				talkedtozomb = true;
				dialogueBoxAndTextOff ();
				resumePlayerMovement ();
			}
			yield return null;
		}
		//Nour moves away from zombie stops prompting
		dialogueBoxAndTextOff ();
		yield return new WaitForSeconds (0.2f);
		// Restarts itself after 0.2 seconds, so Dave can be talked to again. talkedtozomb stays
		// true.
		StartCoroutine (DialogueZombie ());
	}

	public IEnumerator DialogueSpiderWolf() {
		//Wait until the princess touches the spiderwolf
		while (princess != null && (princess.GetComponent<PlayerDestroyOnContact> ().collided == null || princess.GetComponent<PlayerDestroyOnContact> ().collided != spiderwolf)) {
			yield return null;
		}
		//Dialogue prompt
		while (princess != null && princess.GetComponent<PlayerDestroyOnContact> ().collided == spiderwolf) {
			dialogueBoxAndTextOn ("TALK TO SPIDERWOLF?\n\nPRESS [return] TO START DIALOGUE");
			if (Input.GetKeyDown (KeyCode.Return)) {
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//Spiderwolf greets Nour
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF (grimacing): sup");
					stopPlayerMovement ();
					yield return null;
				}
				//nour greets him back hesitantly
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (hesitant): Sup...");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour asks if he is in pain
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (frowning): You look like you're in bad shape. Are you in pain?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//spiderwolf takes offence
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF (offended): im offended");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//spiderwolf insists he is fine
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF (strained): im in GREAT shape thank you very much");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour recognises him from another room
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (incredulous): What? No man, I can tell you're not! Aren't you one of the haunted house scarers that was chasing me and my brother in another one of these rooms?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//spiderwolf admits he was chasing them
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF: yeah i was chasing you, dunno what you mean by 'scarer'");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour asks what he means
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (frowning): What's that supposed to mean?");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//spiderwolf mentions his boss
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF: its my job to catch humans for the boss... but i think i broke something chasing you two");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//spiderwolf compliments their speed
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF (begrudgingly impressed): youre both pretty fast");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour questions what he said
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (frowning): Wait, what did you say? Your boss? 'Humans??'");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//spiderwolf warns them about the boss
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("SPIDERWOLF: yeah... urgh. steer clear of the boss if you know whats good for you...");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour verbally expresses thought out loud that this sounds bad, suspicious
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (whispering to ALI): Hey Ali, I don't like the sound of this boss guy... He sounds dangerous.");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//ali is distracted and doesn't take it seriously
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("ALI (distracted): Huh? Uh, maybe! I don't know this guy doesn't seem too threatening to me. Now let's go check out that other thing!! Over there!!");
					stopPlayerMovement ();
					yield return null;
				}
				while (Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn (string.Empty);
					stopPlayerMovement ();
					yield return null;
				}
				//nour gives up on ali
				while (!Input.GetKeyDown (KeyCode.Return)) {
					dialogueBoxAndTextOn ("NOUR (frustrated whisper): No, not this guy! Their- Ali? ...Argh.... nevermind, you never listen...");
					stopPlayerMovement ();
					yield return null;
				}
				talkedtospiderwolf = true;
				dialogueBoxAndTextOff ();
				resumePlayerMovement ();
			}
			yield return null;
		}
		//Nour moves away from spiderwolf stops prompting
		dialogueBoxAndTextOff ();
		yield return new WaitForSeconds (0.2f);
		// Restarts itself after 0.2 seconds, so the spiderwolf can be talked to again.
		// talkedtospiderwolf stays true.
		StartCoroutine (spiderwolfDialogue = DialogueSpiderWolf ());
	}

	public IEnumerator BossDialogue1() {
		// Half a second before the first line, on top of GameChronology's own wait.
		yield return new WaitForSeconds (0.5f);
		//after everyone has been talked to
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Aw man... That was everyone and everything, but still no key.\n\nPRESS [return] FOR MORE DIALOGUE");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//activate boss
		boss.SetActive (true);
		// Half a second after the boss appears, before Nour reacts.
		yield return new WaitForSeconds (0.5f);
		//nour hears noise from boss
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR (suspicious): What the...? Who's that?");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//the boss speaks
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("SHADOWY FIGURE: Poor lost children who have wandered into my dominion... fear not. You will not be lost for much longer now.");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//nour demands he show himself
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Huh!? who said that? Show yourself!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//the boss laughs
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("SHADOWY FIGURE: MuahaHaHaHAHAHAHA....");
			stopPlayerMovement ();
			yield return null;
		}

		//then he disappears
		boss.SetActive(false);

		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI: Aw what! A bad guy! Don't worry, I'll get him for you Nour!!");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//nour warns ali
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR (scared): No, wait Ali! I think that was the boss! ALI!! WAIT!!");
			stopPlayerMovement ();
			yield return null;
		}
		//ali runs away
		brother.GetComponent<BrotherInBounds> ().enabled = false;
		brother.GetComponent<BrotherRunAway> ().enabled = true;
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("ALI ran after the SHADOWY FIGURE and slipped through the door before it slammed shut again.");
			stopPlayerMovement ();
			yield return null;
		}
		while (Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn (string.Empty);
			stopPlayerMovement ();
			yield return null;
		}

		//nour decides to go after ali
		while (!Input.GetKeyDown (KeyCode.Return)) {
			dialogueBoxAndTextOn ("NOUR: Ali... I have to go after him!");
			stopPlayerMovement ();
			yield return null;
		}
		// GameChronology waits on this flag. It is set only after the last line, so the key
		// appears only once this scene has closed and movement has resumed.
		bossD1 = true;
		dialogueBoxAndTextOff ();
		resumePlayerMovement ();
	}

	public IEnumerator GameChronology() {
		// The opening runs alongside the gates below. GameChronology does not wait for it to
		// finish.
		StartCoroutine(OpeningDialogue());
		//Coin Dialogue needs to complete
		while (coinpickedup == false) {
			yield return null;
		}
		//talk to Spiderwolf needs to complete
		while (talkedtospiderwolf == false) {
			yield return null;
		}
		//Talk to Zombie needs to complete
		while (talkedtozomb == false) {
			yield return null;
		}
		//Pick up sword/shield needs to complete
		while (snspickedup == false) {
			yield return null;
		}
		//examine skull needs to complete
		while (examinedskull == false) {
			yield return null;
		}
		//wait until the player is away from the characters and no dialogue is on screen
		while (princess.GetComponent<PlayerDestroyOnContact> ().collided == spiderwolf || princess.GetComponent<PlayerDestroyOnContact> ().collided == zombie || princess.GetComponent<PlayerDestroyOnContact> ().collided == skull || dialoguebox.activeSelf == true) {
			yield return null;
		}
		// Half a second after contact ends and the box closes, plus BossDialogue1's own 0.5 second
		// wait, so the first boss line appears about one second later.
		yield return new WaitForSeconds(0.5f);
		//Start Boss dialogue1
		StartCoroutine(BossDialogue1());
		//Boss dialogue1 needs to complete
		while(bossD1 == false) {
			yield return null;
		}
		// The key is activated one second after the boss scene ends.
		yield return new WaitForSeconds(1f);
		key.SetActive(true);
		//Pick up key needs to complete
		while(key != null){
			yield return null;
		}
		//Unlock the final room
		bgwdoor.GetComponent<EdgeCollider2D>().enabled = true;
		//wait for player to collide with door to continue
		while(princess != null){
			yield return null;
		}
		//stop the spiderwolf dialogue so it doesn't pop up in the next scene
		StopCoroutine(spiderwolfDialogue);
		yield return new WaitForSeconds(0.25f);
		//go to the fight scene
		Application.LoadLevel("FightScreen");
	}
}
