/*
 * When the player enters, spawns my_env at Pos, then disables this trigger, so it spawns only once
 * until re-enabled.
 */
using UnityEngine;

public class TriggerEnv : MonoBehaviour
{
	public Transform Pos;

	public GameObject my_env;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			Object.Instantiate(my_env, Pos.transform.position, Pos.transform.rotation);
			gameObject.SetActive(value: false);
		}
	}
}
