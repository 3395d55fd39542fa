/*
 * Drives the main menu. It starts the ad SDK, restores the saved point total into the static
 * Score, and hides the locks of bought environments. Environment buttons set EnvCount and
 * highlight one fade panel; Select saves it as My_Env, shows that loading panel and loads scene 1
 * after four seconds. Unlock buttons spend points and set bits in Unlocked, or show a not-enough
 * panel.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_Menu : MonoBehaviour
{
	public GameObject Env_Selection;

	public GameObject Exit_Screen;

	public GameObject SoundOn;

	public GameObject SoundOff;

	public GameObject Not_Enough;

	public GameObject lockeforest;

	public GameObject lockdesert;

	public static int Score;

	public Text My_Score;

	public Text Env_Score;

	/// <summary>
	/// Holds 0, 1 or 2 for city, desert or forest. It starts at its serialized value, so Select
	/// without a pick uses that.
	/// </summary>
	public int EnvCount;

	public GameObject[] locks;

	public GameObject[] Loading;

	public GameObject[] fade;

	private bool isGdprConsentGiven;

	private void Start()
	{
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		HZIncentivizedAd.Fetch();
		// Score is static and starts at zero with the app, so it is restored from the saved Points.
		Score = PlayerPrefs.GetInt("Points");
		// Bit i - 1 of Unlocked is set once environment i is bought; the city's lock, 0, is always
		// hidden.
		for (int i = 0; i < locks.Length; i++)
		{
			if (i == 0 || (PlayerPrefs.GetInt("Unlocked") >> i - 1 & 1) == 1)
			{
				locks[i].SetActive(value: false);
			}
		}
	}

	private void Update()
	{
		// Points is rewritten from Score every frame, so both labels always mirror Score.
		PlayerPrefs.SetInt("Points", Score);
		My_Score.text = PlayerPrefs.GetInt("Points").ToString();
		Env_Score.text = PlayerPrefs.GetInt("Points").ToString();
	}

	public void Play()
	{
		Env_Selection.SetActive(value: true);
	}

	public void VolumeOn()
	{
		AudioListener.volume = 1f;
		SoundOff.SetActive(value: true);
		SoundOn.SetActive(value: false);
	}

	public void VolumeOff()
	{
		AudioListener.volume = 0f;
		SoundOff.SetActive(value: false);
		SoundOn.SetActive(value: true);
	}

	public void Exit()
	{
		Exit_Screen.SetActive(value: true);
	}

	public void Exityess()
	{
		Application.Quit();
	}

	public void ExitNo()
	{
		Exit_Screen.SetActive(value: false);
	}

	public void MoreApps()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Review()
	{
		Application.OpenURL("https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/edit");
	}

	public void City()
	{
		EnvCount = 0;
		fade[0].SetActive(value: true);
		fade[1].SetActive(value: false);
		fade[2].SetActive(value: false);
	}

	public void Desert()
	{
		EnvCount = 1;
		fade[0].SetActive(value: false);
		fade[1].SetActive(value: true);
		fade[2].SetActive(value: false);
	}

	public void Forest()
	{
		EnvCount = 2;
		fade[0].SetActive(value: false);
		fade[1].SetActive(value: false);
		fade[2].SetActive(value: true);
	}

	public void backEnv()
	{
		Env_Selection.SetActive(value: false);
		HZInterstitialAd.Show();
	}

	public void Select()
	{
		PlayerPrefs.SetInt("My_Env", EnvCount);
		Loading[PlayerPrefs.GetInt("My_Env")].SetActive(value: true);
		HZInterstitialAd.Show();
		// Invoke runs on scaled time, so this load needs timeScale above 0, which Level_manager
		// sets back to 1 when leaving a run.
		Invoke("Loadgame", 4f);
	}

	public void UnlockDesert()
	{
		// Example: with Score at 1500, buying the desert leaves 500, which the next Update writes
		// to Points.
		if (Score >= 1000)
		{
			locks[1].SetActive(value: false);
			Score -= 1000;
			PlayerPrefs.SetInt("Unlocked", PlayerPrefs.GetInt("Unlocked") | 1);
		}
		else
		{
			lockdesert.SetActive(value: true);
		}
	}

	public void UnlockForest()
	{
		// The forest does not require the desert; the OR with 2 sets bit 1 and leaves bit 0
		// unchanged.
		if (Score >= 3000)
		{
			locks[2].SetActive(value: false);
			PlayerPrefs.SetInt("Unlocked", PlayerPrefs.GetInt("Unlocked") | 2);
			Score -= 3000;
		}
		else
		{
			lockeforest.SetActive(value: true);
		}
	}

	public void Loadgame()
	{
		SceneManager.LoadScene(1);
	}

	public void NotENoughOk()
	{
		// Hides both not-enough panels, whichever one was shown.
		lockdesert.SetActive(value: false);
		lockeforest.SetActive(value: false);
	}
}
