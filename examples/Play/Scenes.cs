// The scenes the game loads, built as Unity's scene files would hold them: objects, tags, hierarchy,
// the scripts of src/ and the references between them. The tests use the same builders.
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Engine.Scene ("splash", Splash);
		Engine.Scene ("mainMenu3", MainMenu);
		Engine.Scene ("bikeSelectLevel 2", BikeSelect);
	}

	// The k-th button (from 1) drawn in the last frame with this style, or showing this texture or text.
	public static GUIRecord Button (string name, int k)
	{
		foreach (GUIRecord r in Engine.ScreenRecord ())
			if (r.kind == "button" && (r.style == name || r.texture == name || r.text == name) && --k == 0) return r;
		return null;
	}

	static GameObject Make (string name, GameObject parent = null, string tag = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		return g;
	}

	static AudioSource Music (GameObject g, string clip)
	{
		AudioSource a = g.AddComponent<AudioSource> ();
		a.clip = new AudioClip { name = clip };
		a.playOnAwake = false;
		a.loop = true;
		return a;
	}

	static void Camera ()
	{
		Make ("Main Camera", null, "MainCamera").AddComponent<Camera> ();
	}

	static void Splash ()
	{
		Camera ();
		Make ("splash").AddComponent<splashScreen> ();
	}

	// A bike on show with its two wheels.
	static GameObject ShowBike (string name, out Transform front, out Transform rear)
	{
		GameObject bike = Make (name);
		bike.AddComponent<Animation> ();
		front = Make ("wheelFL", bike).transform;
		rear = Make ("wheelRL", bike).transform;
		return bike;
	}

	static void MainMenu ()
	{
		Camera ();
		Make ("menu").AddComponent<MainMenuScript> ();
		Music (Make ("music"), "menuMusic").gameObject.AddComponent<soundPlay> ();

		GameObject second = Make ("bike2");
		second.AddComponent<Animation> ();
		Make ("biker-v3", second).AddComponent<Renderer> ();
		second.AddComponent<bike2> ();
		GameObject ride = Make ("bike2 ride");
		ride.AddComponent<Animation> ();
		ride.AddComponent<menuBike2> ();

		Transform front, rear;
		run runner = ShowBike ("bike3", out front, out rear).AddComponent<run> ();
		runner.wheelFL = front;
		runner.wheelRL = rear;
		runing runner2 = ShowBike ("bike4", out front, out rear).AddComponent<runing> ();
		runner2.wheelFL = front;
		runner2.wheelRL = rear;
		runner2.xScale = true;
		GameObject stunt = ShowBike ("bike5", out front, out rear);
		wheelcolliderss wheels = stunt.AddComponent<wheelcolliderss> ();
		wheels.FrontLeftWheel = front.gameObject.AddComponent<WheelCollider> ();
		wheels.BackLeftWheel = rear.gameObject.AddComponent<WheelCollider> ();
		wheels.wheel = rear;
		Make ("logo").AddComponent<rotate> ();
		Make ("road").AddComponent<tracktranslate> ();
		Make ("track").AddComponent<trackMove> ();
	}

	static void BikeSelect ()
	{
		Camera ();
		GameObject harley = Make ("harley");
		harley.AddComponent<Animation> ();
		harley.AddComponent<animate> ();
		Make ("bike_body", harley).AddComponent<Renderer> ();
		Make ("biker_fat-01", harley).AddComponent<Renderer> ();
		GameObject heavy = Make ("heavy");
		Make ("bike_crb", heavy).AddComponent<Renderer> ();
		Make ("biker-v3", heavy).AddComponent<Renderer> ();
		GameObject graphics = Make ("graphics");
		Music (graphics, "menuMusic");
		bikeSelection selection = graphics.AddComponent<bikeSelection> ();
		selection.harleyBike = harley.transform;
		selection.heavyBike = heavy.transform;
	}
}
