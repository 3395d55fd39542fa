/*
 * Spins the object about its negative x axis by speed degrees per frame, stopping at timeScale 0.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(Vector3.left * Time.timeScale * speed);
	}
}
