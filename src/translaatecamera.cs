/*
 * Moves the object backward by speed units per frame, stopping when timeScale is 0.
 */
using UnityEngine;

public class translaatecamera : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Translate(Vector3.back * speed * Time.timeScale);
	}
}
