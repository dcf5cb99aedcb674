// Fire, riding, the moving platform, tips, scene dressing and moving things.
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Note = NotificationCenter.Notification;

public class DressingTests : World
{
	/// <summary>
	/// Records each RideCar and UnRideCar notification as "On " or "Off " plus the data's RideCar
	/// entry, in arrival order, so a test can check who got on and off and in what order. It
	/// subscribes in Awake, so it has to exist before any trigger fires.
	/// </summary>
	public class Ear : MonoBehaviour
	{
		public List<string> got = new List<string>();
		void Awake() { foreach (var n in new[] { "RideCar", "UnRideCar" }) NotificationCenter.DefaultCenter.AddObserver(this, n); }
		void RideCar(Note n) { got.Add("On " + n.data["RideCar"]); }
		void UnRideCar(Note n) { got.Add("Off " + n.data["RideCar"]); }
	}

	/// <summary>
	/// V(3) gives (3, 0, 0), because y and z default to 0.
	/// </summary>
	static Vector3 V(float x, float y = 0, float z = 0) { return new Vector3(x, y, z); }
	/// <summary>
	/// Makes a box at (x, 0, 0) with Box's flag set to true and adds a T to it. The other actors in
	/// these tests are boxes at the same x with the flag set to false.
	/// </summary>
	static T On<T>(float x) where T : Component { return With<T>(Box("T", V(x), true)); }
	/// <summary>
	/// An empty marker named P at (x, 0, z), used here as a path point or a parent.
	/// </summary>
	static Transform At(float x, float z = 0) { var t = Make("P").transform; t.position = V(x, 0, z); return t; }
	static T With<T>(Component c) where T : Component { return c.gameObject.AddComponent<T>(); }
	/// <summary>
	/// Reads the material's _MainTex, so tests can compare it by reference with what Resources.Load
	/// returns.
	/// </summary>
	static Object Tex(Material m) { return m.GetTexture("_MainTex"); }

	// An inactive root, to wire fields before Awake.
	static GameObject Off(string name) { var go = Make(name); go.SetActive(false); return go; }

	/// <summary>
	/// Sets the saved level, puts a tip trigger at x 0, drops a Bus box onto it and runs one frame.
	/// It returns the trigger so callers can see whether it was destroyed (it then compares equal
	/// to null) or kept.
	/// </summary>
	static TipTrigrt Tip(int level)
	{
		Main.Sington().GetUserData().nowlevel = level;
		var trigger = On<TipTrigrt>(0);
		trigger.tip = "Tip/Tip1";
		Box("Bus", V(0), false);
		Engine.Frame();
		return trigger;
	}

	[Fact]
	public void FireBurnsForThePlayer()
	{
		// The test counts fire sounds through this group's voices, so the group is given one
		// variation to play.
		var fireball = Add<MasterAudioGroup>("Fireball", Add<MasterAudio>("MasterAudio").gameObject);
		fireball.variations.Add(new Variation { name = "a" });
		FireTriger loud = On<FireTriger>(0), quiet = On<FireTriger>(9);
		loud.par = Add<ParticleSystem>("A");
		quiet.par = Add<ParticleSystem>("B");
		// quiet lights its particles but plays no sound, so only loud may add a voice.
		quiet.playSound = false;
		var can = Add<GarageFireCan>("Can");
		can.list = new[] { Add<ParticleSystem>("C") };
		// An untagged box over loud must not set it off.
		Box("Crate", V(0), false);
		Engine.Frame();
		Assert.False(loud.par.isPlaying);
		// The chain tags both new boxes: the inner assignment tags the box at 9, and its value
		// then tags the box at 0.
		Box("Bus", V(0), false).tag = Box("Bus", V(9), false).tag = "Player";
		Engine.Frame();
		Assert.True(loud.par.isPlaying && quiet.par.isPlaying);
		Assert.Single(fireball.voices);
		// A PlayFire notification with no sender must start the can's particles and add a second
		// Fireball voice.
		NotificationCenter.DefaultCenter.PostNotification(null, "PlayFire");
		Assert.True(can.list[0].isPlaying);
		Assert.Equal(2, fireball.voices.Count);
	}

	[Fact]
	public void VRidesAfterTheFadeAndCGetsOff()
	{
		var ear = Add<Ear>("Ear");
		VehicleController a = Add<VehicleController>("A"), b = Add<VehicleController>("B");
		With<RideTriger>(Box("Ride", V(0), true)).car = a.gameObject;
		With<GoUpTriger>(Box("Up", V(3), true)).car = b.gameObject;
		With<RideTriger>(Box("Bare", V(6), true)).car = Make("Cart");
		// Pressing V while nobody is in any trigger must enable neither vehicle.
		Input.PressKey(KeyCode.V);
		Engine.Run(0.6f);
		Assert.False(a.isCanUse || b.isCanUse);
		// The Man boxes stand in the Ride trigger at 0 and the Up trigger at 3. Bare, at 6, stays
		// empty.
		Box("Man", V(0), false);
		Box("Man", V(3), false);
		Engine.Frame();
		Input.PressKey(KeyCode.V);
		// 0.4 s after the second V, the fade image is over half opaque and neither vehicle is
		// usable yet. By 0.6 s both are usable, so control passes only once the fade has run.
		Engine.Run(0.4f);
		Assert.True(GameObject.Find("FadeEffect").GetComponent<Image>().color.a > 0.5f && !a.isCanUse && !b.isCanUse);
		Engine.Run(0.2f);
		Assert.True(a.isCanUse && b.isCanUse);
		Input.PressKey(KeyCode.C);
		Engine.Run(0.6f);
		Assert.False(a.isCanUse || b.isCanUse);
		// The data is the trigger's name. On comes only from the two occupied triggers, while C
		// gives Off from all three, including Bare, whose Cart has no VehicleController.
		Assert.Equal(new[] { "On Ride", "On Up", "Off Ride", "Off Up", "Off Bare" }, ear.got);
	}

	[Fact]
	public void PlatformCarriesThePlayerASecondAfterHeLands()
	{
		// The platform starts at 0 with two stops, x 1 and then x 0, at speed 2.
		var plane = On<MovePlane>(0);
		plane.points = new[] { At(1), At(0) };
		plane.speed = 2;
		var bus = Make("Bus").transform;
		bus.eulerAngles = V(0, 90);
		// The tagged body is a child of bus, and the test checks bus's world x. So the platform
		// has to move the parent, not only the body.
		Box("Body", V(0), false, bus.gameObject).tag = "Player";
		// The platform has not moved within the first 0.96 s, although the body has been on it
		// since the first frame.
		Engine.Run(0.96f);
		Assert.True(plane.transform.position == V(0));
		// By 2.16 s in all, nowIndex is back at 0 and the bus has followed the platform's x to
		// within 0.05.
		Engine.Run(1.2f);
		Assert.Equal(0, plane.nowIndex);
		Assert.Equal(plane.transform.position.x, bus.position.x, 0.05);
	}

	[Fact]
	public void TipStopsTimeUntilALateClick()
	{
		// On level 1 the trigger is destroyed once the bus touches it, and time stops.
		Assert.True(Tip(1) == null);
		Assert.Equal(0, Time.timeScale);
		// A click 0.9 s in is ignored. A second click at 1.1 s closes the tip and restores
		// timeScale 1.
		Engine.Run(0.9f);
		Input.Click();
		Engine.Run(0.2f);
		Assert.NotNull(Object.FindObjectOfType<Tip>());
		Input.Click();
		Engine.Frame();
		Assert.Null(Object.FindObjectOfType<Tip>());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TipWaitsOnOtherLevels()
	{
		// On level 2 the trigger stays and no tip appears.
		Assert.True(Tip(2) != null);
		Assert.Null(Object.FindObjectOfType<Tip>());
	}

	[Fact]
	public void GarageTakesTheMapsLookAndSkins()
	{
		// With nowScene set to Scene2, the garage is expected to show desert road textures, a sun
		// at 0.6 and the first bridge map.
		Main.Sington().GetUserData().nowScene = "Scene2";
		Application.LoadLevel("Garage");
		Engine.Frame();
		// A fixed seed keeps repeatable how many of the 8 trees survive; the assertions below
		// require between 1 and 7.
		Random.InitState(3);
		var sun = Add<Light>("Directional light");
		var level = Off("Level");
		var changer = Add<SceneChanger>("Changer", level);
		changer.road = new Material();
		changer.bottom = new Material();
		level.SetActive(true);
		var trees = Make("Trees").transform;
		// Eight ItemSkin trees at scale 2. The first one left must be a Tree1 clone that keeps
		// scale 2.
		for (int i = 0; i < 8; i++) Add<ItemSkin>("Tree", trees.gameObject).transform.localScale = V(2, 2, 2);
		var bridge = Add<MapSkin>("Bridge").transform;
		Engine.Frame();
		// Same checks that the materials hold the very texture objects that were loaded, not
		// merely equal ones.
		Assert.Same(Resources.Load("SceneTex/DesertRoad"), Tex(changer.road));
		Assert.Same(Resources.Load("SceneTex/DesertBottom"), Tex(changer.bottom));
		Assert.Equal(0.6f, sun.intensity);
		Assert.NotNull(bridge.FindChild("BridgeMap1(Clone)"));
		Assert.InRange(trees.childCount, 1, 7);
		Assert.True(trees.GetChild(0).name == "Tree1(Clone)" && trees.GetChild(0).localScale == V(2, 2, 2));
	}

	[Fact]
	public void PlaceholdersGiveWayToItems()
	{
		var tile = Off("Tile");
		var stops = Add<RandomStopPosition>("Stops", tile);
		for (int i = 0; i < 3; i++) stops.stopPoints.Add(Off("Stop"));
		// The three stops are made children of Stops through the parent property. The frame after
		// activation must move them out to the root.
		stops.stopPoints.ForEach(s => s.transform.parent = stops.transform);
		var swap = Add<Replace>("Swap", tile);
		swap.replaceObj = Make("Tree");
		swap.transform.position = V(3);
		var creator = Add<ItemCreator>("Creator", tile);
		creator.itemList = new[] { Make("Lamp") };
		creator.transform.position = V(5);
		var skin = Add<ItemSkin>("Tree", tile);
		tile.SetActive(true);
		Engine.Frame();
		// GameObject.Find("Stop") returns whichever stop it finds first, so its parent must be
		// null.
		Assert.True(GameObject.Find("Stop").transform.parent == null && stops.transform.childCount == 0);
		var tree = GameObject.Find("Tree(Clone)").transform;
		Assert.True(tree.parent == tile.transform && tree.position == V(3));
		Assert.True(GameObject.Find("Lamp(Clone)").transform.position == V(5));
		// swap and creator must compare equal to null after the frame, meaning they are gone,
		// while the ItemSkin stays.
		Assert.True(swap == null && creator == null && skin != null);
	}

	[Fact]
	public void PiecesChangeParentKeepingTheirPose()
	{
		// hub sits at (4, 0, 4), so keeping late's world position when it is reparented means
		// changing its local position.
		var hub = At(4, 4);
		var tile = Off("Tile");
		SetParent early = Add<SetParent>("Early", tile), late = Add<SetParent>("Late", tile);
		// Only early reparents during Awake. late does so later, within 0.4 s.
		early.initInAwake = true;
		early.targetParent = late.targetParent = hub;
		late.transform.position = V(1, 2, 3);
		// Lift sits under Inner, under the tile, and must end up at the scene root.
		var lift = Add<SetRootParent>("Lift", Make("Inner", tile));
		var door = With<StationDoor>(Box("Door", V(9), true, Make("Station", tile)));
		door.doors = new[] { Add<UITween>("L"), Add<UITween>("R") };
		// The door halves start at scale 0. The Bus box at x 9 must open both to scale 1 within
		// 0.4 s.
		foreach (var t in door.doors) t.transform.localScale = V(0);
		tile.SetActive(true);
		// These are checked right after SetActive, with no frame run, so the moves have to happen
		// during activation.
		Assert.True(early.transform.parent == hub && late.transform.parent == tile.transform);
		Assert.True(lift.transform.parent == null && door.transform.parent == tile.transform);
		Box("Bus", V(9), false);
		Engine.Run(0.4f);
		Assert.True(late.transform.parent == hub && late.transform.position == V(1, 2, 3));
		Assert.All(door.doors, t => Assert.True(t.transform.localScale == Vector3.one));
	}

	[Fact]
	public void RoadPointsMergeAndLevelKeepsTheRemovedMissions()
	{
		// b at 0.5 lies close to a, and c lies far off at 9. Only b has a next.
		RoadPoint a = On<RoadPoint>(0), b = On<RoadPoint>(0.5f), c = On<RoadPoint>(9);
		b.next = c;
		Engine.Frame();
		// After one frame, a.next must be c, taken over from b, and both a and c compare equal to
		// null. ReferenceEquals is needed because c == a.next would also pass if a.next were null.
		Assert.True(ReferenceEquals(c, a.next) && a == null && c == null);
		var creator = Add<LevelCreator>("Creator");
		var missions = new List<GameObject>();
		// The six missions sit at x 0, 10, …, 50, so a mission's index is its x divided by 10.
		for (int i = 0; i < 6; i++) missions.Add(At(i * 10).gameObject);
		creator.missionlist = new List<GameObject>(missions);
		creator.finallist = new List<GameObject> { Make("F"), Make("F") };
		var finals = creator.finallist.ToArray();
		var start = creator.startpoint = Make("Start").transform;
		// CreartLevel is reached by message name.
		creator.SendMessage("CreartLevel");
		// Two of the six missions and one of the two finals are expected to be gone.
		Assert.Equal(4, missions.FindAll(m => m != null).Count);
		Assert.Single(finals, f => f != null);
		// Adding 0.5 before the int cast rounds to the nearest index: a start x of 30 gives 3.5,
		// then 3. That mission must be gone, and the start's y must be 2.5.
		Assert.True(missions[(int)(start.position.x / 10 + 0.5f)] == null && start.position == V(start.position.x, 2.5f));
	}

	[Fact]
	public void ShadowsDancersAndWheelsFollowPaths()
	{
		var shadow = Add<ShadowCar>("Shadow");
		// The shadow's path runs through x 0, 1, 3 and 6.
		foreach (float x in new[] { 0f, 1, 3, 6 }) shadow.positions.Add(V(x));
		var legs = Add<Animator>("Dancer");
		var dancer = With<DancePeople>(legs);
		var wheel = Add<WheelCollider>("Wheel");
		wheel.transform.position = V(1, 2, 3);
		wheel.transform.eulerAngles = V(0, 0, 30);
		Add<WheelFollow>("Rim").wheel = wheel;
		Engine.Frame();
		// One frame is enough for the dancer to be in its stand state.
		Assert.True(legs.GetCurrentAnimatorStateInfo(0).IsName("stand"));
		var rim = GameObject.Find("Rim").transform;
		// The rim must copy the wheel's world position and rotation.
		Assert.True(rim.position == V(1, 2, 3) && rim.rotation == wheel.transform.rotation);
		// The dancer walks to (0, 0, 0) and then (0, 0, 1). By 0.98 s its object is inactive.
		dancer.WalkToTarget(new[] { At(0), At(0, 1) });
		Engine.Run(0.98f);
		Assert.False(legs.gameObject.activeSelf);
		// At 0.98 s the shadow is near x 3. At 2.48 s it rests on the last point, 6, and no
		// exception has been logged for running past the end.
		Assert.Equal(3, shadow.transform.position.x, 0.1);
		Engine.Run(1.5f);
		Assert.True(shadow.transform.position == V(6) && !Logged("Exception"));
	}

	[Fact]
	public void EffectsFollowSpeedAndTime()
	{
		var smoke = Add<SmokePar>("Smoke");
		// The particle system sits on the smoke object itself.
		var puff = smoke.smoke = With<ParticleSystem>(smoke);
		var body = Add<Rigidbody>("Body");
		With<SetMassCenter>(body).center = At(1);
		var scroll = Add<Cartest>("Road");
		scroll.material = new Material();
		var lamp = Add<MeshRenderer>("Lamp");
		With<Pai>(lamp);
		var light = Add<Light>("Light");
		With<LightChange>(light);
		Engine.Frame();
		// After the first frame the body is asleep, and its centre of mass is the marker's (1, 0,
		// 0).
		Assert.True(body.IsSleeping() && body.centerOfMass == V(1));
		body.WakeUp();
		// Moving the smoke one unit still leaves emission at 0 on that frame. After 0.76 s more it
		// is 10.
		smoke.transform.position = V(1);
		Engine.Frame();
		Assert.True(puff.emissionRate == 0 && body.velocity.y < 0);
		Engine.Run(0.76f);
		// The lamp shows half white. After 0.7 s more the light is blue and the road texture's x
		// offset is about 0.5.
		Assert.True(puff.emissionRate == 10 && lamp.material.color == Color.white * 0.5f);
		Engine.Run(0.7f);
		Assert.True(light.color == Color.blue);
		Assert.Equal(0.5, scroll.material.GetTextureOffset("_MainTex").x, 0.05);
	}

	[Fact]
	public void CrowdTextPopsLampsAndCameraTakeCues()
	{
		var fan = Add<MeshRenderer>("Fan");
		var crowd = With<Audience>(fan);
		// The same MeshAnimator serves as the crowd's animator.
		var dance = crowd.animator = With<MeshAnimator>(fan);
		crowd.list = new Texture[] { new Texture2D(1, 1) };
		var sign = Add<Text>("Sign");
		With<ChangeText>(sign).strs = new[] { "a", "b" };
		var pop = Add<UnlockAnimate>("Pop");
		pop.list = new[] { At(0), At(1) };
		// Both pieces start at scale 0 so their pop can be measured.
		foreach (var t in pop.list) t.localScale = V(0);
		var lamp = Add<MeshRenderer>("Lamp");
		var beam = With<LampCull>(lamp).light = Add<Projector>("Beam");
		Add<Camera>("Camera").tag = "MainCamera";
		var show = Off("Show").AddComponent<ShowCarCameraInfo>();
		show.targetPosition = V(1, 2, 3);
		show.targetRotation = V(10, 20);
		show.gameObject.SetActive(true);
		// shake is called before any frame. One frame later the second piece is at 0.5 while the
		// first is still at 0, and by 0.6 s both are at 1.
		pop.shake();
		Engine.Frame();
		string first = sign.text;
		// The sign fades in, under half alpha after one frame and full by 0.6 s. Its text must
		// also change by 2.1 s.
		Assert.True(sign.color.a < 0.5f && beam.enabled);
		Assert.True(pop.list[1].localScale == V(.5f, .5f, .5f) && pop.list[0].localScale == V(0));
		Engine.Run(0.6f);
		Assert.Equal(1, sign.color.a);
		Assert.All(pop.list, t => Assert.True(t.localScale == Vector3.one));
		var cam = Camera.main.transform;
		// The camera must take the show's target position, and its rotation must be Euler(10, 20,
		// 0).
		Assert.True(cam.position == V(1, 2, 3) && cam.rotation == Quaternion.Euler(10, 20, 0));
		Assert.InRange(dance.currentAnimIndex, 0, 4);
		Assert.Same(crowd.list[0], Tex(fan.material));
		// Disabling the lamp's renderer must switch its projector off within 1.5 s.
		lamp.enabled = false;
		Engine.Run(1.5f);
		Assert.NotEqual(first, sign.text);
		Assert.False(beam.enabled);
	}
}
