/*
 * Plays the intro. It shows the saved environment and its skybox, then on timers turns on the
 * brake sound at 2 s, switches from the first camera to Fcam at 3 s, and at 9 s switches to Bcam
 * and loads scene 2. An ambulance entering the trigger stops every traffic mover and starts the
 * door animators.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro_Trigger : MonoBehaviour
{
	public GameObject[] Traffic;

	public GameObject[] doors;

	public GameObject[] loading;

	public GameObject Fcam;

	public GameObject Bcam;

	public GameObject city;

	public GameObject desert;

	public GameObject forest;

	public GameObject Firstcam;

	public GameObject Sound;

	public Material[] Sky;

	private void Start()
	{
		// My_Env also indexes Sky and loading. Any value other than 0, 1 or 2 activates no
		// environment here.
		if (PlayerPrefs.GetInt("My_Env") == 0)
		{
			city.SetActive(value: true);
			RenderSettings.skybox = Sky[PlayerPrefs.GetInt("My_Env")];
		}
		else if (PlayerPrefs.GetInt("My_Env") == 1)
		{
			desert.SetActive(value: true);
			RenderSettings.skybox = Sky[PlayerPrefs.GetInt("My_Env")];
		}
		else if (PlayerPrefs.GetInt("My_Env") == 2)
		{
			forest.SetActive(value: true);
			RenderSettings.skybox = Sky[PlayerPrefs.GetInt("My_Env")];
		}
		// Invoke runs on scaled time, so these delays stretch or stop with timeScale.
		Invoke("Behind", 9f);
		Invoke("change", 3f);
		Invoke("Brake", 2f);
	}

	private void Update()
	{
	}

	public void Brake()
	{
		Sound.GetComponent<AudioSource>().enabled = true;
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("Attack");
		if (other.gameObject.tag == "Ambulance")
		{
			Debug.Log("Ambulacne");
			for (int i = 0; i < Traffic.Length; i++)
			{
				Traffic[i].GetComponent<translaatecar>().enabled = false;
			}
			for (int j = 0; j < doors.Length; j++)
			{
				doors[j].GetComponent<Animator>().enabled = true;
			}
		}
	}

	public void change()
	{
		Fcam.SetActive(value: true);
		Firstcam.SetActive(value: false);
	}

	public void Behind()
	{
		Fcam.SetActive(value: false);
		Bcam.SetActive(value: true);
		Invoke("NextScene", 0f);
	}

	public void NextScene()
	{
		loading[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
		SceneManager.LoadScene(2);
	}
}
