using UnityEngine;

public class PrincessController : MonoBehaviour {

	//Door object, its collider is on once the key is picked up
	public GameObject door;

	//Walking speed
	public float speed = 3f;

	private Rigidbody2D body;

	// Use this for initialization
	void Start () {
		body = GetComponent<Rigidbody2D> ();
	}

	// Update is called once per frame
	void Update () {
		//The arrow keys set her velocity
		Vector2 move = new Vector2 (0, 0);
		if (Input.GetKey (KeyCode.LeftArrow)) {
			move.x -= 1;
		}
		if (Input.GetKey (KeyCode.RightArrow)) {
			move.x += 1;
		}
		if (Input.GetKey (KeyCode.DownArrow)) {
			move.y -= 1;
		}
		if (Input.GetKey (KeyCode.UpArrow)) {
			move.y += 1;
		}
		body.velocity = move * speed;
	}

	void OnTriggerEnter2D(Collider2D other){
		//Walking into the unlocked door takes her out of the room
		if (other.gameObject == door) {
			Destroy (gameObject);
		}
	}
}
