/*
 * Spins the object about its local z axis by speed degrees per frame, stopping at timeScale 0.
 */
using UnityEngine;

public class RotateCarTyre : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(Vector3.forward * Time.timeScale * speed);
	}
}
