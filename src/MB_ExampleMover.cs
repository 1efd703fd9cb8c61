/*
 * Moves the object on one axis as 5·sin(time); other axes stay 5.
 */
using UnityEngine;

public class MB_ExampleMover : MonoBehaviour {

	public int axis;

	// Update is called once per frame
	void Update () {
		Vector3 p = new Vector3(5f, 5f, 5f);
		p[axis] = p[axis] * Mathf.Sin(Time.time);
		transform.position = p;
	}
}
