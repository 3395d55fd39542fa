/*
 * Moves the object forward by speed units per frame; Intro_Trigger disables this component to halt
 * traffic.
 */
using UnityEngine;

public class translaatecar : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Translate(Vector3.forward * speed * Time.timeScale);
	}
}
