/*
 * Moves the object forward by speed units per second of scaled time.
 */
using UnityEngine;

public class Move_Env : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
}
