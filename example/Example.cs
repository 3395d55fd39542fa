// The example: plays the engine's part for the game's scripts. It builds each scene in code as the Unity
// scene would hold it, reads one step a line from standard input (a button's method name, `wait S` or
// `touch A B`) and prints what a player would see after each step.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Console = System.Console;

public static class Example
{
	// 1/8 s: frame times add up exactly.
	public const float FrameSeconds = 0.125f;

	private static readonly string[] Envs = { "city", "desert", "forest" };

	public static void Main()
	{
		Start();
		Show();
		for (string line; !Engine.Quit && (line = Console.ReadLine()) != null; Show())
		{
			Step(line);
		}
	}

	public static void Start()
	{
		Engine.Boot(Build);
		Engine.Frame(FrameSeconds);
	}

	// The scene's object of that name; for copies, the newest.
	public static GameObject Find(string name) => Engine.Objects.LastOrDefault(o => o.name == name);

	public static void Step(string line)
	{
		var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		var scene = Engine.Scene;
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out var seconds))
		{
			for (var frames = System.Math.Round(seconds / FrameSeconds); frames > 0; frames--)
			{
				Engine.Frame(FrameSeconds);
			}
		}
		else if (words.Length == 3 && words[0] == "touch" && Find(words[1]) is { } a && Find(words[2]) is { } b)
		{
			// A contact or click comes within a frame.
			Engine.Touch(a, b);
			Engine.Frame(FrameSeconds);
		}
		else if (Button(line) is ({ } script, { } method))
		{
			method.Invoke(script, null);
			Engine.Frame(FrameSeconds);
		}
		else
		{
			Console.WriteLine("unknown: " + line);
		}
		// A scene loads at the end of a frame; its first frame follows.
		if (Engine.Scene != scene)
		{
			Engine.Frame(FrameSeconds);
		}
	}

	// The script of the running scene with a public method of that name, which a button would call.
	private static (MonoBehaviour script, MethodInfo method) Button(string name) => Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
		.Select(s => (s, s.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
		.FirstOrDefault(c => c.Item2 != null);

	public static void Show()
	{
		Console.WriteLine($"scene {Engine.Scene}, time scale {Time.timeScale}, volume {AudioListener.volume}, sky {RenderSettings.skybox?.name}");
		foreach (var text in Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
		{
			Console.WriteLine($"{text.gameObject.name}: {text.text}");
		}
		var shown = Engine.Objects.Where(o => o.activeSelf).GroupBy(o => o.name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key);
		Console.WriteLine("shown: " + string.Join(", ", shown));
		var player = Find("Player") is { } p ? $", player at {p.transform.position}" : "";
		Console.WriteLine($"My_Env {PlayerPrefs.GetInt("My_Env")}, Unlocked {PlayerPrefs.GetInt("Unlocked")}, Points {PlayerPrefs.GetInt("Points")}, Score {Main_Menu.Score}{player}");
	}

	private static GameObject Make(string name, bool shown = true)
	{
		var o = new GameObject(name);
		o.SetActive(shown);
		return o;
	}

	private static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

	// An object that takes part in contacts.
	private static T Solid<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		var o = Make(name);
		o.tag = tag;
		o.AddComponent<Collider>();
		return o.AddComponent<T>();
	}

	// One object an environment, 0 to 2.
	private static GameObject[] Each(string suffix, bool shown) => Envs.Select(e => Make(e + suffix, shown)).ToArray();

	private static Material[] Skies() => Envs.Select(e => new Material { name = e }).ToArray();

	private static Transform[] Spot(string name, float x)
	{
		var spot = Make(name).transform;
		spot.position = new Vector3(x, 0f, 100f);
		return new[] { spot };
	}

	// A prefab is an asset: it stays out of the scene and only its copies run.
	private static GameObject[] Prefab(string name, string tag)
	{
		var car = Solid<translaatecar>(name, tag);
		car.speed = 0.5f;
		car.gameObject.AddComponent<RotateCarTyre>().speed = 10f;
		Engine.Objects.Remove(car.gameObject);
		return new[] { car.gameObject };
	}

	private static Move_Env Road()
	{
		var road = Solid<Move_Env>("road");
		road.speed = 10f;
		return road;
	}

	private static void Build(int scene)
	{
		if (scene == 0)
		{
			var menu = Add<Main_Menu>("Main_Menu");
			menu.Env_Selection = Make("Env_Selection", false);
			menu.Exit_Screen = Make("Exit_Screen", false);
			menu.SoundOn = Make("SoundOn", false);
			menu.SoundOff = Make("SoundOff");
			menu.Not_Enough = Make("Not_Enough", false);
			menu.lockdesert = Make("lockdesert", false);
			menu.lockeforest = Make("lockeforest", false);
			menu.My_Score = Add<Text>("My_Score");
			menu.Env_Score = Add<Text>("Env_Score");
			menu.locks = Each("_lock", true);
			menu.Loading = Each("_Loading", false);
			menu.fade = Each("_fade", false);
		}
		else if (scene == 1)
		{
			var intro = Solid<Intro_Trigger>("Intro_Trigger");
			intro.city = Make("city", false);
			intro.desert = Make("desert", false);
			intro.forest = Make("forest", false);
			intro.Sky = Skies();
			intro.Firstcam = Make("Firstcam");
			intro.Fcam = Make("Fcam", false);
			intro.Bcam = Make("Bcam", false);
			intro.Sound = Make("Sound");
			intro.Sound.AddComponent<AudioSource>().enabled = false;
			var car = Solid<translaatecar>("intro_car", "Traffic");
			car.speed = 0.5f;
			intro.Traffic = new[] { car.gameObject };
			intro.doors = new[] { Make("door") };
			intro.doors[0].AddComponent<Animator>().enabled = false;
			intro.loading = Each("_loading", false);
			Solid<translaatecar>("ambulance", "Ambulance").speed = 0.5f;
		}
		else
		{
			var level = Add<Level_manager>("Level_manager");
			level.My_Environment = Each("", false);
			level.Fence = Each("_fence", false);
			foreach (var fence in level.Fence)
			{
				fence.tag = "Fence";
				fence.AddComponent<Collider>();
			}
			level.Sky = Skies();
			level.car = Prefab("car", "Traffic");
			level.camel = Prefab("camel", "Traffic");
			level.Slowcamel = Prefab("slowcamel", "Traffic");
			level.Trainee = Prefab("train", "Train");
			level.carpos = Spot("car_lane", -2f);
			level.camelpos = Spot("camel_lane", 2f);
			level.slowcamelpos = Spot("slowcamel_lane", 0f);
			level.Trainposition = Spot("rail", 6f)[0];
			level.pausecreen = Make("pausecreen", false);
			level.SoundOn = Make("SoundOn");
			level.SoundOff = Make("SoundOff", false);
			level.Game_Score = Add<Text>("Game_Score");
			var player = Solid<ControlerStrechter>("Player", "Player");
			player.Move_speed = 5f;
			player.over = Make("over", false);
			Add<translaatecamera>("camera").speed = 0.1f;
			Road();
			var trigger = Solid<TriggerEnv>("road_trigger");
			trigger.Pos = Spot("road_end", 0f)[0];
			trigger.my_env = Road().gameObject;
			Engine.Objects.Remove(trigger.my_env);
			Solid<Destroy_Traffic>("road_exit");
			var turn = Solid<ActiveCollidwer>("turn_trigger");
			turn.lev = level;
			level.TriggerBox = turn.gameObject;
			Add<Rotate>("windmill").speed = 2f;
		}
	}
}
