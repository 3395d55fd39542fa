/*
 * Toggles the static Level_manager flags when the player enters, stepping Desertcount from 0 to 1
 * (sets Vertic) to 2 (sets Hori) and then back to 0.
 */
using UnityEngine;

public class ActiveCollidwer : MonoBehaviour
{
	public Level_manager lev;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider Other)
	{
		if (Other.tag == "Player")
		{
			if (Level_manager.Desertcount == 1)
			{
				Level_manager.Desertcount++;
				Level_manager.Hori = true;
				Level_manager.Vertic = false;
				gameObject.SetActive(value: false);
			}
			else if (Level_manager.Desertcount == 0)
			{
				Level_manager.Desertcount++;
				Level_manager.Hori = false;
				Level_manager.Vertic = true;
				gameObject.SetActive(value: false);
			}
			else if (Level_manager.Desertcount == 2)
			{
				// At 2 the count only resets, and this object stays active with both flags
				// unchanged.
				Level_manager.Desertcount = 0;
			}
		}
	}
}
