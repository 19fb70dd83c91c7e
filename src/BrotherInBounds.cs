using UnityEngine;

public class BrotherInBounds : MonoBehaviour {

	//Corners of the rectangle Ali slides around in
	public Vector2 bottomLeft;
	public Vector2 topRight;

	//Sliding speed
	public float speed = 2f;

	private Vector2 direction = new Vector2 (1, 1);

	// Update is called once per frame
	void Update () {
		//Ali slides on the way he is going
		Vector3 pos = transform.position;
		pos.x += direction.x * speed * Time.deltaTime;
		pos.y += direction.y * speed * Time.deltaTime;

		//He turns back at the edges
		if (pos.x < bottomLeft.x || pos.x > topRight.x) {
			direction.x = -direction.x;
			pos.x = pos.x < bottomLeft.x ? bottomLeft.x : topRight.x;
		}
		if (pos.y < bottomLeft.y || pos.y > topRight.y) {
			direction.y = -direction.y;
			pos.y = pos.y < bottomLeft.y ? bottomLeft.y : topRight.y;
		}
		transform.position = pos;
	}
}
