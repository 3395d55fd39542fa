/*
 * Runs a gameplay scene. From the saved environment it activates the matching scenery and fence,
 * sets the skybox, and starts repeating spawners: trains every 5 s plus cars each second for city,
 * camels for desert, or slow camels for forest. Point adds one to the score each second, and
 * Update shows it. UI methods pause, resume, mute and leave the scene; leaving adds this run's
 * score to Main_Menu.Score and saves it.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level_manager : MonoBehaviour
{
	public GameObject[] car;

	public GameObject[] camel;

	public GameObject[] Slowcamel;

	public GameObject[] My_Environment;

	public GameObject[] Fence;

	public GameObject[] Trainee;

	public GameObject NewEnv;

	public GameObject Desrt;

	private GameObject Env;

	public GameObject TriggerBox;

	public Transform[] carpos;

	public Transform[] camelpos;

	public Transform[] slowcamelpos;

	private int carindex;

	private int carposindex;

	private int camelindex;

	private int camelposindex;

	private int Slowcamelindex;

	private int Slowcamelposindex;

	private int trainindex;

	public GameObject pausecreen;

	public GameObject SoundOff;

	public GameObject SoundOn;

	public Transform Position;

	public Transform NewPosition;

	public Transform Trainposition;

	/// <summary>
	/// Vertic, Desertcount and Hori are static and shared with the trigger objects. They keep their
	/// values across scene loads until code changes them.
	/// </summary>
	public static bool Vertic;

	public static int Desertcount;

	public Material[] Sky;

	public Text Game_Score;

	/// <summary>
	/// Goes up by one per scaled second through Point, so it does not rise while timeScale is 0.
	/// </summary>
	public int Scoring = 0;

	public static bool Hori = false;

	private void Start()
	{
		HZIncentivizedAd.Fetch();
		Scoring = 0;
		// Each branch indexes My_Environment, Fence and Sky by My_Env, so all three arrays need
		// entries for 0 to 2.
		if (PlayerPrefs.GetInt("My_Env") == 0)
		{
			InvokeRepeating("Trains", 2f, 5f);
			InvokeRepeating("Again", 1f, 1f);
			My_Environment[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
			Fence[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
			RenderSettings.skybox = Sky[PlayerPrefs.GetInt("My_Env")];
		}
		else if (PlayerPrefs.GetInt("My_Env") == 1)
		{
			InvokeRepeating("Desert", 1f, 1f);
			My_Environment[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
			Fence[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
			RenderSettings.skybox = Sky[PlayerPrefs.GetInt("My_Env")];
		}
		else if (PlayerPrefs.GetInt("My_Env") == 2)
		{
			InvokeRepeating("Forest", 1f, 1f);
			My_Environment[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
			Fence[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
			RenderSettings.skybox = Sky[PlayerPrefs.GetInt("My_Env")];
		}
		InvokeRepeating("Point", 1f, 1f);
	}

	public void Trains()
	{
		// Random.Range with int bounds excludes the maximum, so 3 trains give indices 0 to 2. An
		// empty array gives 0, which is out of range.
		trainindex = Random.Range(0, Trainee.Length);
		Object.Instantiate(Trainee[trainindex], Trainposition.transform.position, Trainposition.transform.rotation);
	}

	public void Point()
	{
		Scoring++;
	}

	private void Update()
	{
		Game_Score.text = Scoring.ToString();
	}

	public void Active_Triger()
	{
		TriggerBox.SetActive(value: true);
	}

	public void Again()
	{
		// Spawn point and vehicle are drawn independently, so any car can appear at any carpos
		// point.
		carposindex = Random.Range(0, carpos.Length);
		carindex = Random.Range(0, car.Length);
		Object.Instantiate(car[carindex], carpos[carposindex].transform.position, carpos[carposindex].transform.rotation);
	}

	public void Desert()
	{
		camelposindex = Random.Range(0, camelpos.Length);
		camelindex = Random.Range(0, camel.Length);
		Object.Instantiate(camel[camelindex], camelpos[camelposindex].transform.position, camelpos[camelposindex].transform.rotation);
	}

	public void Forest()
	{
		Slowcamelposindex = Random.Range(0, slowcamelpos.Length);
		Slowcamelindex = Random.Range(0, Slowcamel.Length);
		Object.Instantiate(Slowcamel[Slowcamelindex], slowcamelpos[Slowcamelposindex].transform.position, slowcamelpos[Slowcamelposindex].transform.rotation);
	}

	public void Restart()
	{
		if (HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.Show();
		}
		// This run's points are added to the static menu score and saved. LoadScene completes after
		// this frame, so setting timeScale afterwards still applies.
		Main_Menu.Score += Scoring;
		PlayerPrefs.SetInt("Points", Main_Menu.Score);
		SceneManager.LoadScene(1);
		Time.timeScale = 1f;
	}

	public void Home()
	{
		// Adds and saves the score the same way Restart does, but returns to scene 0 instead of
		// scene 1.
		SceneManager.LoadScene(0);
		Time.timeScale = 1f;
		Main_Menu.Score += Scoring;
		PlayerPrefs.SetInt("Points", Main_Menu.Score);
	}

	public void Pause()
	{
		if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		pausecreen.SetActive(value: true);
		// Stopping time freezes the spawners, the scoring and every timeScale-driven mover until
		// Resume sets it back to 1.
		Time.timeScale = 0f;
	}

	public void Resume()
	{
		pausecreen.SetActive(value: false);
		Time.timeScale = 1f;
	}

	public void VolumeOn()
	{
		AudioListener.volume = 0f;
		SoundOff.SetActive(value: true);
		SoundOn.SetActive(value: false);
	}

	public void VolumeOff()
	{
		AudioListener.volume = 1f;
		SoundOff.SetActive(value: false);
		SoundOn.SetActive(value: true);
	}
}
