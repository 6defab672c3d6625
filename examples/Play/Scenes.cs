// The scenes the game loads, built as Unity's scene files would hold them: objects, tags, hierarchy,
// the scripts of src/ and the references between them. The tests use the same builders.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Ties each scene name to the builder that fills it. endlessMode and knockout share
	/// HarleyRide, and heavybikeGame and heavybikeGameNew share HeavyRide; Ride tells each pair
	/// apart only by Application.loadedLevelName.
	/// </summary>
	public static void Register ()
	{
		Engine.Scene ("splash", Splash);
		Engine.Scene ("mainMenu3", MainMenu);
		Engine.Scene ("bikeSelectLevel 2", BikeSelect);
		Engine.Scene ("endlessMode", HarleyRide);
		Engine.Scene ("knockout", HarleyRide);
		Engine.Scene ("heavybikeGame", HeavyRide);
		Engine.Scene ("heavybikeGameNew", HeavyRide);
		Engine.Scene ("heavyBikeEnvoirment", HeavyRace);
		Engine.Scene ("sceneNewEnv", HarleyRace);
		Engine.Scene ("sceneNewPlayer", NewPlayerRace);
	}

	// The k-th button (from 1) drawn in the last frame with this style, or showing this texture or text.
	public static GUIRecord Button (string name, int k)
	{
		// k counts down on each match, and the record is returned when it reaches zero:
		// Button("play", 2) skips the first match (k becomes 1) and returns the second. A k of 0
		// or less never reaches zero, so it gives null, as does having fewer than k matches.
		foreach (GUIRecord r in Engine.ScreenRecord ())
			if (r.kind == "button" && (r.style == name || r.texture == name || r.text == name) && --k == 0) return r;
		return null;
	}

	/// <summary>
	/// Under a parent the new object sits at the parent's origin with no turn, so a caller that
	/// wants another place sets it afterwards, as Box does. A null tag leaves the default tag.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null) {
			g.transform.parent = parent.transform;
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
		}
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>
	/// Adds a looping source that waits to be played, with a fresh clip that has only the given
	/// name; Ride and Race set playOnAwake back to true on the race sound.
	/// </summary>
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
		// ShowBike overwrites front and rear on every call, so each bike's wheels must be handed
		// to its script before the next call.
		run runner = ShowBike ("bike3", out front, out rear).AddComponent<run> ();
		runner.wheelFL = front;
		runner.wheelRL = rear;
		runing runner2 = ShowBike ("bike4", out front, out rear).AddComponent<runing> ();
		runner2.wheelFL = front;
		runner2.wheelRL = rear;
		runner2.xScale = true;
		GameObject stunt = ShowBike ("bike5", out front, out rear);
		// The stunt bike's script gets WheelColliders on its two wheel objects, and its wheel
		// field points at the rear one.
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

	// The parts a scene gives a script that the game only shows, parents or moves around: each empty
	// Transform, GameObject, TextMesh or Camera field gets a plain child object named after the field.
	static void Wire (Component c)
	{
		// Only public instance fields are seen, and a field already set is skipped. Callers
		// therefore set the fields that need a particular object first and call Wire after:
		// Opponent gives control.player the player before Wire, which would otherwise make a child
		// named player.
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue (c) != null) continue;
			GameObject g = null;
			if (f.FieldType == typeof(Transform) || f.FieldType == typeof(GameObject) || f.FieldType == typeof(TextMesh) || f.FieldType == typeof(Camera))
				g = Make (f.Name, c.gameObject);
			if (g == null) continue;
			if (f.FieldType == typeof(Transform)) f.SetValue (c, g.transform);
			else if (f.FieldType == typeof(GameObject)) f.SetValue (c, g);
			else if (f.FieldType == typeof(TextMesh)) f.SetValue (c, g.AddComponent<TextMesh> ());
			else f.SetValue (c, g.AddComponent<Camera> ());
		}
	}

	static GameObject Box (string name, GameObject parent, Vector3 position, Vector3 size, string tag = null)
	{
		GameObject g = Make (name, parent, tag);
		g.transform.position = position;
		g.AddComponent<BoxCollider> ().size = size;
		return g;
	}

	// An opponent: a root that opponentMovement moves beside the player, its rider (child 0) with the
	// animations, and the reach of its kicks, whose name tells the player who attacks. The Harley's
	// scoreOnAttack credits the first of an opponent's parts that a kick meets, score the last one: the
	// rider's body comes first for the one and last for the other.
	static Transform Opponent (float x, float z, Transform player, bool fatGuy, bool heavy)
	{
		// A fat guy's root is opponentFatguy and its model is opponent; a tall guy's model repeats
		// the root's name, opponentTallguys.
		string name = fatGuy ? "opponentFatguy" : "opponentTallguys";
		// One size serves as both the model's collider and the rider box, 3.6 wide on x: an
		// opponent at x 7.462253 spans about 5.66 to 9.26.
		Vector3 at = new Vector3 (x, 0, z), reach = new Vector3 (3.6f, 2, 2.5f);
		GameObject root = Make (name, null, "Opponent");
		root.transform.position = at;
		root.AddComponent<Rigidbody> ();
		string riderName = fatGuy ? "Fatguy-on-harley" : "Tallguys-rider";
		// On the heavy bike the rider box is made before the model and moved under it below; on
		// the Harley it is made after the model's collider. Either way it ends as the model's
		// child, and only the order in which the two colliders are created differs.
		GameObject rider = heavy ? Box (riderName, root, at, reach, "Opponent") : null;
		GameObject model = Make (fatGuy ? "opponent" : name, root, "OpponentBody");
		model.AddComponent<BoxCollider> ().size = reach;
		if (heavy) rider.transform.parent = model.transform;
		else Box (riderName, model, at, reach, "Opponent");
		model.AddComponent<Animation> ();
		model.AddComponent<AudioSource> ();
		// The conditional stores controls as an Opponentendless, so both kinds take player,
		// opponent and Wire the same way.
		Opponentendless control = fatGuy ? model.AddComponent<controls> () : model.AddComponent<Opponentendless> ();
		control.player = player;
		control.opponent = model.transform;
		Wire (control);
		if (fatGuy) {
			root.AddComponent<attackedByOthers> ();
			root.AddComponent<fatguyTranslate> ().childplayer = model.transform;
		} else {
			root.AddComponent<endlessAttack> ();
			endlessTranslate move = root.AddComponent<endlessTranslate> ();
			move.childplayer = model.transform;
			move.player = player;
			// Turning the root by 90 and the model back by 90 in its own space leaves the model's
			// world rotation unchanged, while the root's axes are turned.
			root.transform.Rotate (0, 90, 0);
			model.transform.Rotate (0, -90, 0);
		}
		return root.transform;
	}

	// The heavy bike's kicks score through score, the Harley's through scoreOnAttack.
	static void Scorers (bool heavy, GameObject player, TextMesh scorePop, params Transform[] attacks)
	{
		foreach (Transform attack in attacks) {
			Component scorer = heavy ? (Component)attack.gameObject.AddComponent<score> () : attack.gameObject.AddComponent<scoreOnAttack> ();
			Set (scorer, "player", player.transform);
			Set (scorer, "scorePop", scorePop);
		}
	}

	/// <summary>
	/// Set and Get reach a public field by name, so one line serves scripts whose type is chosen at
	/// run time. A name the type lacks makes GetField return null, and the call throws a
	/// NullReferenceException.
	/// </summary>
	static void Set (Component c, string field, object value) { c.GetType ().GetField (field).SetValue (c, value); }
	static T Get<T> (Component c, string field) { return (T)c.GetType ().GetField (field).GetValue (c); }

	// endlessMode and knockout: the Harley rider's ride.
	static void HarleyRide () { Ride (false); }
	// heavybikeGame and heavybikeGameNew: the same ride on the heavy bike.
	static void HeavyRide () { Ride (true); }

	// Where the rider starts: the HUD counts the distance from here.
	const float StartZ = -1018;

	static void Ride (bool heavy)
	{
		GameObject cameraObject = Make ("Main Camera", null, "MainCamera");
		cameraObject.AddComponent<Camera> ();
		GameObject rig = Make ("Player root");
		// translate rides the heavy bike along its rig's -x and steers it along the rig's y.
		if (heavy) rig.transform.rotation = Quaternion.LookRotation (Vector3.up, Vector3.left);
		// The player starts at x 2.9, the middle of the three lanes 0.9, 2.9 and 4.9 used for
		// pickups and traffic.
		GameObject player = Box (heavy ? "Player" : "Fatguy-on-harley_animated-FBX 1", rig, new Vector3 (2.9f, 0, StartZ), heavy ? new Vector3 (2.5f, 2.6f, 2.5f) : new Vector3 (1, 2.6f, 2.5f), "Player");
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Animation> ();
		player.AddComponent<AudioSource> ();
		Make (heavy ? "bike_crb" : "bike_body", player).AddComponent<Renderer> ();
		Make (heavy ? "biker-v3" : "biker_fat-01", player).AddComponent<Renderer> ();
		Component control;
		// The Harley is turned half round; the heavy bike lies on its side in the rig's turned
		// frame.
		if (!heavy) player.transform.Rotate (0, 180, 0);
		else player.transform.localEulerAngles = new Vector3 (359.4005f, 0, 90);
		if (heavy) {
			control = player.AddComponent<endlessTallguyControl> ();
			translate move = rig.AddComponent<translate> ();
			move.player = move.childplayer = player.transform;
			move.wheelFL = Make ("wheelFL", player).transform;
			move.wheelRL = Make ("wheelRL", player).transform;
			player.AddComponent<limitation> ();
			player.AddComponent<tallguyboost> ();
		} else {
			rig.AddComponent<playerTranslate> ().childplayer = player.transform;
			control = player.AddComponent<endlessmodeControl> ();
			player.AddComponent<turn> ().player = player.transform;
		}
		Set (control, "player", player.transform);
		// The rider kicks and punches to his right, as far as the opponent riding there.
		Transform kick = Box ("raycastkick", player, new Vector3 (4.65f, 1, StartZ), new Vector3 (3.5f, 1, 1), "attack").transform;
		Transform punch = Box ("raycastpunch", player, new Vector3 (4.65f, 1, StartZ), new Vector3 (3.5f, 1, 1), "attack").transform;
		kick.collider.enabled = punch.collider.enabled = false;
		// Their world rotation is reset so the boxes stretch along world x whatever the player's
		// turn.
		kick.rotation = punch.rotation = Quaternion.identity;
		Set (control, "raycastkick", kick);
		Set (control, "raycastpunch", punch);
		// Both targets sit on the x of the opponents' lanes built below, -1.648953 and 7.462253,
		// at the start's z.
		Transform leftTarget = Make ("leftTarget").transform;
		leftTarget.position = new Vector3 (-1.648953f, 0, StartZ);
		Transform rightTarget = Make ("rightTarget").transform;
		rightTarget.position = new Vector3 (7.462253f, 0, StartZ);
		Set (control, "leftTarget", leftTarget);
		Set (control, "rightTarget", rightTarget);
		// The places beside the rider ride along, as playerTarget does.
		leftTarget.gameObject.AddComponent<targetMove> ().player = rightTarget.gameObject.AddComponent<targetMove> ().player = player.transform;
		// cam is the Camera added to the camera object above; maincam is the follow script on the
		// same object.
		Set (control, "cam", cameraObject.camera);
		MotorCamera follow = cameraObject.AddComponent<MotorCamera> ();
		follow.player = follow.target = player.transform;
		Set (control, "maincam", follow);
		GameObject raceSound = Make ("raceSound", player);
		Music (raceSound, "raceSnd").playOnAwake = true;
		// The object is inactive from the start, so with playOnAwake set the race sound starts
		// only when the object is set active.
		raceSound.SetActive (false);
		Set (control, "raceSound", raceSound);
		// The level name is the only difference between the scenes that share this builder.
		// knockout and heavybikeGameNew get a lap's end at z 982, and only the Harley's control is
		// told of it.
		if (Application.loadedLevelName == "knockout" || Application.loadedLevelName == "heavybikeGameNew") {
			// A mission's lap ends here.
			Transform lapComplete = Box ("lapComplete", null, new Vector3 (2.9f, 0, StartZ + 2000), new Vector3 (20, 5, 1)).transform;
			lapComplete.collider.isTrigger = true;
			if (!heavy) Set (control, "lapComplete", lapComplete);
		}
		// A hidden copy of the rider with a rigid body under it; the control holds both through
		// ragdoll and rg_doll_rigid.
		GameObject ragdoll = Make ("ragdoll", player);
		Make (heavy ? "biker-v3" : "biker_fat-01", ragdoll).AddComponent<Renderer> ();
		ragdoll.SetActive (false);
		Set (control, "ragdoll", ragdoll);
		GameObject fallen = Make ("rg_doll_rigid", ragdoll);
		fallen.AddComponent<Rigidbody> ();
		Set (control, "rg_doll_rigid", fallen);
		// One scorePop text, made through Engine.Prefab, is shared by the control, the kick and
		// punch scorers and trackEndless.
		TextMesh scorePop = Engine.Prefab (Make ("scorePop")).AddComponent<TextMesh> ();
		Set (control, "scorePop", scorePop);
		// Wire runs after every Set so named fields keep their objects. It runs before the
		// opponents' setup, which reads leftNitro and rightNitro as they stand after Wire.
		Wire (control);
		Scorers (heavy, player, scorePop, kick, punch);

		trackEndless track = player.AddComponent<trackEndless> ();
		track.player = player.transform;
		track.scorePop = scorePop;
		GameObject finish = Engine.Prefab (Box ("TimeFinishTimeMode", null, Vector3.zero, new Vector3 (20, 5, 1)));
		finish.collider.isTrigger = true;
		finish.AddComponent<Renderer> ();
		track.TimeFinishLine = finish;
		// Fills the Track array that trackEndless already holds, which needs at least five slots:
		// plain pieces track0 to track3, and the tunnel prefab in slot 4.
		for (int i = 0; i < 4; i++) track.Track [i] = Make ("track" + i);
		track.Track [4] = Engine.Prefab (Make ("tunnel"));

		GameObject graphics = Make ("graphics");
		graphics.AddComponent<AudioSource> ();
		graphics.AddComponent<endlessmodeGraphics> ().bip = Make ("bip", graphics);
		statsDisplay stats = graphics.AddComponent<statsDisplay> ();
		stats.player = player.transform;
		stats.texArray = new Texture2D[] { new Texture2D { name = "tex0" }, new Texture2D { name = "tex1" }, new Texture2D { name = "tex2" } };
		graphics.AddComponent<GUITexture> ();
		playerHealthBar health = graphics.AddComponent<playerHealthBar> ();
		health.target = player.transform;
		// The healthbar array keeps the length its script gives it; each slot gets a texture named
		// health0, health1 and so on.
		for (int i = 0; i < health.healthbar.Length; i++) health.healthbar [i] = new Texture2D { name = "health" + i };
		graphics.AddComponent<handleArrow> ();

		// Three opponents per side sit at z -1168, -1018 and -868. The kinds alternate (fat, tall,
		// fat on the left; tall, fat, tall on the right), so the two sides differ at each z.
		Transform[] left = { Opponent (-1.648953f, StartZ - 150, player.transform, true, heavy), Opponent (-1.648953f, StartZ, player.transform, false, heavy), Opponent (-1.648953f, StartZ + 150, player.transform, true, heavy) };
		Transform[] right = { Opponent (7.462253f, StartZ - 150, player.transform, false, heavy), Opponent (7.462253f, StartZ, player.transform, true, heavy), Opponent (7.462253f, StartZ + 150, player.transform, false, heavy) };
		GameObject opponents = Make ("opponents");
		opponentMovement movement = opponents.AddComponent<opponentMovement> ();
		movement.player = player.transform;
		movement.leftBike = left;
		movement.rightBike = right;
		movement.leftTarget = leftTarget;
		movement.rightTarget = rightTarget;
		// playerTarget starts 152.25 ahead, at z -865.75, just past the farthest opponents at
		// -868, and rides along with the player.
		movement.playerTarget = Box ("playerTarget", null, new Vector3 (2.9f, 0, StartZ + 152.25f), new Vector3 (20, 5, 1)).transform;
		movement.playerTarget.collider.isTrigger = true;
		movement.playerTarget.gameObject.AddComponent<targetMove> ().player = player.transform;
		movement.leftNitro = Get<GameObject> (control, "leftNitro");
		movement.rightNitro = Get<GameObject> (control, "rightNitro");
		opponents.AddComponent<Rigidbody> ();

		// playerHealthPick gets two trigger prefabs: the health pickup, and the booster, which
		// boostercollision turns into a boost for the player.
		GameObject pickup = Engine.Prefab (Box ("healthPickup", null, Vector3.zero, new Vector3 (1, 1, 1)));
		pickup.collider.isTrigger = true;
		pickup.AddComponent<pickupcollision> ();
		GameObject booster = Engine.Prefab (Box ("booster", null, Vector3.zero, new Vector3 (1, 1, 1)));
		booster.collider.isTrigger = true;
		booster.AddComponent<boostercollision> ();
		playerHealthPick pickups = Make ("pickups").AddComponent<playerHealthPick> ();
		pickups.Player = player.transform;
		pickups.xAxisLanes = new float[] { 0.9f, 2.9f, 4.9f };
		pickups.Pickup = new GameObject[] { pickup, booster };
		// The traffic car is tagged hurdle and carries hideit; TrafficManager takes it in the same
		// Pickup field and lane list the pickups use.
		GameObject car = Engine.Prefab (Box ("whictecar", null, Vector3.zero, new Vector3 (1.5f, 1.5f, 3), "hurdle"));
		car.AddComponent<hideit> ();
		TrafficManager traffic = Make ("traffic").AddComponent<TrafficManager> ();
		traffic.Player = player.transform;
		traffic.xAxisLanes = new float[] { 0.9f, 2.9f, 4.9f };
		traffic.Pickup = new GameObject[] { car };
	}

	// A bike of the race: tagged; the heavy bikes lie on their side as the race scripts turn them (their y
	// steers across the road), the Harleys face back as turn expects (their -x steers to the right).
	static GameObject Racer (string name, string tag, float x, float z, bool heavy)
	{
		GameObject bike = Box (name, null, new Vector3 (x, 0, z), new Vector3 (2.5f, 2.5f, 2.5f), tag);
		bike.transform.localEulerAngles = heavy ? new Vector3 (358.2268f, 0, 90) : new Vector3 (0, 180, 0);
		Rigidbody body = bike.AddComponent<Rigidbody> ();
		// Frozen rotation keeps the bike as turned above, and frozen y keeps its height, so
		// physics moves it only along x and z.
		body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
		bike.AddComponent<Animation> ();
		bike.AddComponent<AudioSource> ();
		return bike;
	}

	static void HeavyRace () { Race (true); }
	static void HarleyRace () { Race (false); }

	// heavyBikeEnvoirment and sceneNewEnv: the heavy bike or the Harley races five opponents to the lap's
	// end; ObjectController leaves out one of them for each level.
	static void Race (bool heavy)
	{
		GameObject cameraObject = Make ("Main Camera", null, "MainCamera");
		cameraObject.AddComponent<Camera> ();
		// The player starts at x 2.458419, z 0, the x the lap's end and the road also use below;
		// backPoint sits 1.5 behind it.
		GameObject player = Racer (heavy ? "Player" : "Fatguy-on-harley_animated-FBX 1", "Player", 2.458419f, 0, heavy);
		Make (heavy ? "biker-v3" : "biker_fat-01", player).AddComponent<Renderer> ();
		Make (heavy ? "bike_crb" : "bike_body", player).AddComponent<Renderer> ();
		Box ("backPoint", player, new Vector3 (2.458419f, 0, -1.5f), new Vector3 (0.5f, 0.5f, 0.5f));
		// PlayerControl serves the Harley and tallguyControls the heavy bike; the fields both take
		// are set by name.
		Component control = heavy ? (Component)player.AddComponent<tallguyControls> () : player.AddComponent<PlayerControl> ();
		Set (control, "player", player.transform);
		Transform kick = Box ("raycastkick", player, new Vector3 (4.2f, 1, 0), new Vector3 (3.5f, 1, 1), "attack").transform;
		Transform punch = Box ("raycastpunch", player, new Vector3 (4.2f, 1, 0), new Vector3 (3.5f, 1, 1), "attack").transform;
		kick.collider.enabled = punch.collider.enabled = false;
		kick.rotation = punch.rotation = Quaternion.identity;
		Set (control, "raycastkick", kick);
		Set (control, "raycastpunch", punch);
		GameObject rear = Make ("rearWheel", player);
		if (heavy) Set (control, "rearWheel1", rear.AddComponent<WheelCollider> ());
		rear.AddComponent<WheelSkidmarks> ().enabled = false;
		GameObject raceSound = Make ("raceSound", player);
		Music (raceSound, "raceSnd").playOnAwake = true;
		Set (control, "raceSound", raceSound);
		Set (control, "smoke", Engine.Prefab (Make ("smoke")));
		// Wire follows the named fields so they keep their objects; translate and MotorAnimation
		// below get the same order.
		Wire (control);
		player.AddComponent<Common> ();
		TextMesh scorePop = Engine.Prefab (Make ("scorePop")).AddComponent<TextMesh> ();
		if (heavy) {
			translate move = player.AddComponent<translate> ();
			move.player = move.childplayer = player.transform;
			Wire (move);
			player.AddComponent<collision> ();
			tallguyboost boost = player.AddComponent<tallguyboost> ();
			// Relies on tallguyboost creating booststyle itself, or this line throws a
			// NullReferenceException; the style starts with the boostempty background.
			boost.booststyle.normal.background = boost.boostempty;
		} else {
			player.AddComponent<turn> ().player = player.transform;
			player.AddComponent<controlsofPlayer> ();
			MotorAnimation motion = player.AddComponent<MotorAnimation> ();
			motion.player = motion.playerRoot = player.transform;
			Wire (motion);
		}
		Scorers (heavy, player, scorePop, kick, punch);
		MotorCamera follow = cameraObject.AddComponent<MotorCamera> ();
		follow.player = follow.target = player.transform;

		GameObject graphics = Make ("graphics");
		graphics.AddComponent<AudioSource> ();
		if (heavy) graphics.AddComponent<graphicsStyle> ();
		else graphics.AddComponent<styleGui> ();
		graphics.AddComponent<handleArrow> ();

		// Opponents start in lanes -2.5, 0, 5, 7 and -1 at z 6, 10, 14, 18 and 22 (6 + 4i), all
		// ahead of the player at z 0.
		float[] lanes = { -2.5f, 0, 5, 7, -1 };
		GameObject[] bikes = new GameObject[5];
		for (int i = 0; i < bikes.Length; i++) {
			GameObject bike = bikes [i] = Racer ("opponent" + (i + 1), "Opponent", lanes [i], 6 + 4 * i, heavy);
			bike.rigidbody.drag = 0.67f;
			Component rival = heavy ? (Component)bike.AddComponent<opponentControl> () : bike.AddComponent<opponentControls> ();
			Set (rival, "player", player.transform);
			Set (rival, "opponent", bike.transform);
			if (heavy) {
				opponentControl heavyRival = (opponentControl)rival;
				heavyRival.eventPoint = Make ("eventPoint", bike).transform;
				// Set after Make, which puts the point at the bike's origin, so it ends 1.5 ahead
				// of the bike on z.
				heavyRival.eventPoint.position = bike.transform.position + new Vector3 (0, 0, 1.5f);
				heavyRival.frontWheel1 = Make ("frontWheel", bike).AddComponent<WheelCollider> ();
				heavyRival.rearWheel1 = Make ("rearWheel", bike).AddComponent<WheelCollider> ();
				opponentTranslate drive = bike.AddComponent<opponentTranslate> ();
				drive.player = player.transform;
				drive.childplayer = bike.transform;
				drive.translatespeed = 2500;
				bike.AddComponent<attacked> ();
			} else {
				((opponentControls)rival).translatespeed = 2500;
				bike.AddComponent<attackedScript> ();
			}
			Wire (rival);
		}
		// This is a second loop because each label needs all five bikes made: for opponent3 (i =
		// 2), bike1 to bike4 are opponent1, opponent2, opponent4 and opponent5.
		for (int i = 0; i < bikes.Length; i++) {
			GameObject label = Make ("position", bikes [i]);
			Component place = heavy ? (Component)label.AddComponent<positioningText> () : label.AddComponent<positionss> ();
			Set (place, "positionNo", label.AddComponent<TextMesh> ());
			Transform[] others = bikes.Where ((b, k) => k != i).Select (b => b.transform).ToArray ();
			for (int k = 0; k < 4; k++) Set (place, "bike" + (k + 1), others [k]);
			Set (place, "playerBike", player.transform);
			Set (place, "itself", bikes [i].transform);
		}
		ObjectController field = Make ("opponents").AddComponent<ObjectController> ();
		field.bike1 = bikes [0].transform;
		field.bike2 = bikes [1].transform;
		field.bike3 = bikes [2].transform;
		field.bike4 = bikes [3].transform;
		field.bike5 = bikes [4].transform;

		Component tracks = heavy ? (Component)Make ("tracks").AddComponent<trackInstantiation> () : Make ("tracks").AddComponent<tracks> ();
		// The array comes from the track script and is filled in place, so its length is the one
		// that script gives.
		GameObject[] pieces = Get<GameObject[]> (tracks, "Track");
		for (int i = 0; i < pieces.Length; i++) pieces [i] = Engine.Prefab (Make ("track" + i));
		// The lap's end is a 40 by 10 trigger at z 4452.92 on the player's x.
		Transform lapComplete = Box ("lapComplete", null, new Vector3 (2.458419f, 0, 4452.92f), new Vector3 (40, 10, 1)).transform;
		lapComplete.collider.isTrigger = true;
		Set (tracks, "lapComplete", lapComplete);
		Wire (tracks);
		// The road the wheels touch (controlsofPlayer looks for it under the bike).
		Box ("road", null, new Vector3 (2.458419f, -1.4f, 6000), new Vector3 (40, 1, 14000));
	}

	// sceneNewPlayer: newEnvPlayercontrol's race, as far as its code goes. No script of the game drives
	// its bike forward or across the road in such a scene, and the opponents' scripts need another player
	// script beside it, so the rider waits at the start with the HUD, its buttons and the lap's end.
	static void NewPlayerRace ()
	{
		GameObject cameraObject = Make ("Main Camera", null, "MainCamera");
		cameraObject.AddComponent<Camera> ();
		// Passing heavy as true lays this bike on its side like the heavy bikes, though it carries
		// the Harley's name.
		GameObject player = Racer ("Fatguy-on-harley_animated-FBX 1", "Player", 2.458419f, 0, true);
		Make ("biker-v3", player).AddComponent<Renderer> ();
		Make ("bike_crb", player).AddComponent<Renderer> ();
		Box ("backPoint", player, new Vector3 (2.458419f, 0, -1.5f), new Vector3 (0.5f, 0.5f, 0.5f));
		newEnvPlayercontrol control = player.AddComponent<newEnvPlayercontrol> ();
		control.player = player.transform;
		control.raycastkick = Box ("raycastkick", player, new Vector3 (4.2f, 1, 0), new Vector3 (3.5f, 1, 1), "attack").transform;
		control.raycastpunch = Box ("raycastpunch", player, new Vector3 (4.2f, 1, 0), new Vector3 (3.5f, 1, 1), "attack").transform;
		control.raycastkick.collider.enabled = control.raycastpunch.collider.enabled = false;
		control.frontWheel1 = Make ("frontWheel", player).AddComponent<WheelCollider> ();
		control.rearWheel1 = Make ("rearWheel", player).AddComponent<WheelCollider> ();
		control.rearWheel1.gameObject.AddComponent<WheelSkidmarks> ().enabled = false;
		control.raceSound = Make ("raceSound", player);
		Music (control.raceSound, "raceSnd");
		control.smoke = Engine.Prefab (Make ("smoke"));
		Wire (control);
		player.AddComponent<Common> ();
		MotorCamera follow = cameraObject.AddComponent<MotorCamera> ();
		follow.player = follow.target = player.transform;
		GameObject graphics = Make ("graphics");
		graphics.AddComponent<AudioSource> ();
		graphics.AddComponent<styleGui> ();
		graphics.AddComponent<handleArrow> ();
		// Here the lap's end is only a trigger at z 3241.802 that no script is given; Common stops
		// counting when the player enters it.
		Box ("lapComplete", null, new Vector3 (2.458419f, 0, 3241.802f), new Vector3 (40, 10, 1)).collider.isTrigger = true;
	}
}
