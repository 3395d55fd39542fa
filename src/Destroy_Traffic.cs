/*
 * Destroys any traffic or train object that enters this trigger, removing spawned vehicles.
 */
using UnityEngine;

public class Destroy_Traffic : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Traffic" || other.gameObject.tag == "Train")
		{
			Object.Destroy(other.gameObject);
		}
	}
}
