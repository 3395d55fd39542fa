/*
 * Slides the object sideways while UI buttons hold Left or Right. If this object is tagged Player
 * and hits traffic, a train or a fence, it shows the over screen and freezes time.
 */
using UnityEngine;

public class ControlerStrechter : MonoBehaviour
{
	public float speed;

	public float Move_speed;

	public bool Left;

	public bool Right;

	public GameObject over;

	public Vector3 right;

	public Vector3 left;

	public float rotangle;

	private bool Now_Move;

	private void Start()
	{
	}

	private void Update()
	{
		if (Left)
		{
			// When both flags are set, the two translations cancel each other out.
			transform.Translate(Vector3.left * Time.deltaTime * Move_speed);
		}
		if (Right)
		{
			transform.Translate(Vector3.right * Time.deltaTime * Move_speed);
		}
	}

	public void Left_Down()
	{
		Left = true;
	}

	public void Left_up()
	{
		Left = false;
	}

	public void Right_Down()
	{
		Right = true;
	}

	public void Right_up()
	{
		Right = false;
	}

	private void OnCollisionEnter(Collision Other)
	{
		if (gameObject.CompareTag("Player"))
		{
			if (Other.gameObject.tag == "Traffic")
			{
				over.SetActive(value: true);
				// With timeScale at 0, deltaTime is 0, so this object and every other
				// deltaTime-driven mover stop.
				Time.timeScale = 0f;
			}
			else if (Other.gameObject.tag == "Train")
			{
				over.SetActive(value: true);
				Time.timeScale = 0f;
			}
			else if (Other.gameObject.GetComponent<Collider>().tag == "Fence")
			{
				over.SetActive(value: true);
				Time.timeScale = 0f;
			}
		}
	}
}
