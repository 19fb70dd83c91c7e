using UnityEngine;

public class BrotherRunAway : MonoBehaviour {

	//Door object Ali runs through
	public GameObject door;

	//Running speed
	public float speed = 4f;

	// Update is called once per frame
	void Update () {
		//Ali runs to the door
		Vector3 target = door.transform.position;
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);

		//Once there, he slips through it and is gone
		if (Vector3.Distance (transform.position, target) == 0f) {
			gameObject.SetActive (false);
		}
	}
}
