/*
 * Destroys any of three assigned objects that the player's trigger enters; while the player
 * overlaps a sprite, it places the player in front of or behind that sprite by comparing the two
 * lowered positions.
 */
using UnityEngine;

public class PlayerDestroyOnContact : MonoBehaviour {

	public GameObject coin;
	public GameObject key;
	public GameObject swrdshld;

	public GameObject collided;

	private SpriteRenderer sprite;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer> ();
	}

	void OnTriggerEnter2D(Collider2D other){
		collided = other.gameObject;
		if (collided == coin || collided == key || collided == swrdshld) {
			Debug.Log (other.gameObject.name);
			Destroy(other.gameObject);
		}
	}

	void OnTriggerStay2D(Collider2D other){
		collided = other.gameObject;
		//Only what is drawn is sorted against her
		if (collided.GetComponent<SpriteRenderer> () == null) {
			return;
		}
		// Each position is lowered by its renderer's half-height before the two are compared.
		float height = GetComponent<Renderer>().bounds.extents.y;
		float oheight = collided.GetComponent<Renderer> ().bounds.extents.y;

		Vector3 opos = collided.transform.position;
		opos.y -= oheight;

		Vector3 pos = this.transform.position;
		pos.y -= height;

		Vector3 diff = opos - pos;

		// Both orders reset to 2 each frame, so if the other object sits higher (diff.y 0.5) the
		// player is drawn in front at 3, if lower the player drops behind at 1, and if level both
		// stay at 2.
		sprite.sortingOrder = 2;
		collided.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		if (diff.y > 0) {
			sprite.sortingOrder += 1;
		} else if (diff.y < 0) {
			sprite.sortingOrder -= 1;
		} 
	}

	void OnTriggerExit2D(Collider2D other){
		collided = null;
	}
}
