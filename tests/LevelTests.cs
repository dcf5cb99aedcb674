// Roads, parking, finish, stars, cargo, breakables.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests level pieces in a simulated Unity scene: road layouts rebuilt from saved lists or laid at
/// random, turn-tile exits, parking, the finish and out-of-bounds triggers, stars, cargo crates,
/// breakable items and a collapsing bridge. Each test builds its objects with the base class
/// helpers, moves time with Engine.Frame or Engine.Run, and then checks either component state or
/// the notification names recorded through Listen. Road and Park build the shared fixtures. Tile
/// templates sit under one static, inactive shelf object, which is created again whenever it is
/// missing.
/// </summary>
public class LevelTests : World
{
    /// <summary>
    /// Receives notifications by method name, and each handler appends its own name, so a test can
    /// check both which messages came and in what order.
    /// </summary>
    class Seen : MonoBehaviour
    {
        public List<string> got = new List<string>();
        void ParkComplete() => got.Add("ParkComplete");
        void MissionComplete() => got.Add("MissionComplete");
        void OutSide() => got.Add("OutSide");
        void EatStar() => got.Add("EatStar");
        void GoodChange() => got.Add("GoodChange");
    }

    /// <summary>
    /// Registers one Seen instance for each given name and returns its live list, so messages
    /// posted after this call show up in it. Only the names passed here are registered.
    /// </summary>
    static List<string> Listen(params string[] names)
    {
        Seen s = Add<Seen>("Seen");
        foreach (string n in names) NotificationCenter.DefaultCenter.AddObserver(s, n);
        return s.got;
    }

    /// <summary>
    /// Builds a point on the ground plane with y at zero, so tests only need to give x and z.
    /// </summary>
    static Vector3 V(float x, float z) => new Vector3(x, 0, z);

    /// <summary>
    /// Puts the component on the same object as a new box collider, which is a trigger unless told
    /// otherwise, so the component gets that collider's trigger callbacks.
    /// </summary>
    static T Trig<T>(string name, Vector3 at, bool trigger = true, GameObject parent = null) where T : Component
        => Box(name, at, trigger, parent).gameObject.AddComponent<T>();

    /// <summary>
    /// Compares positions within 0.01 rather than exactly, so float error in computed layouts does
    /// not fail the check.
    /// </summary>
    static void At(Vector3 want, Transform t) => Assert.True(Vector3.Distance(want, t.position) < .01f);

    static GameObject shelf;
    static GameObject Tile(string name, bool is90 = false)
    {
        // The shelf is inactive so templates stored under it do not start running. The check uses
        // Unity's null test, so a shelf destroyed by an earlier test is built again.
        if (!shelf) { shelf = Make("Shelf"); shelf.SetActive(false); }
        Map m = Add<Map>(name, shelf);
        m.is90 = is90;
        // Difficulty comes from the name and angle: Straight is easy, any 90-degree tile is medium
        // and Hard is hard. This puts each of Road's three templates in exactly one quota.
        m.easy = name == "Straight";
        m.medium = is90;
        m.hard = name == "Hard";
        return m.gameObject;
    }

    static RoadMapCreator Road()
    {
        RoadMapCreator c = Add<RoadMapCreator>("Road");
        c.maps = new[] { Tile("Straight"), Tile("Turn", true), Tile("Hard") };
        // The start and end templates are named S and E, but the rebuilt layout's children are
        // expected to be named Start and End.
        c.startMap = Tile("S");
        c.endMap = Tile("E");
        return c;
    }

    [Fact]
    public void SavedLayoutIsRebuiltWithItsBusStopApart()
    {
        RoadMapCreator c = Road();
        // Name, position and angle are parallel lists. "Renamed" matches no template, so the
        // expected children are only the Turn and Straight clones followed by Start and End.
        c.mapsName = new List<string> { "Turn", "Renamed", "Straight" };
        c.mapsPosition = new List<Vector3> { V(0, 220), V(0, 0), V(220, 220) };
        c.mapsAnlge = new List<Vector3> { Vector3.up * 90, V(0, 0), V(0, 0) };
        c.endMapPosition = V(440, 220);
        // The stop is placed under the Turn template. GameObject.Find only returns active objects,
        // so the stop found later is not this one on the inactive shelf; it is expected to have no
        // parent and to go away when the Turn clone calls DestoryBusStop.
        Make("BusStop", c.maps[1]);
        Engine.Frame();
        Transform t = c.transform;
        Assert.Equal("Turn(Clone) Straight(Clone) Start End", string.Join(" ", Enumerable.Range(0, 4).Select(i => t.GetChild(i).name)));
        At(V(0, 220), t.GetChild(0));
        Assert.Equal(90, t.GetChild(0).eulerAngles.y, 1);
        At(c.endMapPosition, t.Find("End"));
        GameObject stop = GameObject.Find("BusStop");
        Assert.Null(stop.transform.parent);
        t.GetChild(0).GetComponent<Map>().DestoryBusStop();
        Engine.Frame();
        Assert.False(stop);
    }

    [Fact]
    public void EditorLaysARandomChainWithinTheQuotas()
    {
        RoadMapCreator c = Road();
        // With autoCreat off, layout happens only through the CrearWorld messages. Calling it
        // twice and still counting 3, 2 and 1 tiles shows that the second call replaces the first
        // layout rather than adding to it.
        c.autoCreat = false;
        c.easyCount = 3;
        c.mediumCount = 2;
        c.hardCount = 1;
        Random.InitState(1);
        c.SendMessage("CrearWorld");
        c.SendMessage("CrearWorld");
        Assert.Equal(new[] { 3, 2, 1 }, new[] { "Straight", "Turn", "Hard" }.Select(n => c.mapsName.Count(x => x == n)));
        int count = c.mapsName.Count;
        // Every laid tile is a child, plus the start and end tiles, so 6 tiles give 8 children.
        Assert.Equal(count + 2, c.transform.childCount);
        At(V(0, 0), c.loadmap[0].transform);
        // Walks the chain from the start tile at the origin, which faces north (0,1). Each next
        // tile sits one 220-unit cell along the current direction. For example, if a turn tile at
        // (0,220) exits (1,0), the next tile must be at (220,220).
        Vector2 cell = Vector2.zero, dir = new Vector2(0, 1);
        for (int i = 1; i <= count + 1; i++)
        {
            Map m = c.loadmap[i];
            cell += dir;
            At(V(cell.x, cell.y) * 220, m.transform);
            if (i > count) break;
            // A straight tile's exit must match its entry (dot product 1), and a turn tile's exit
            // must be at right angles to it (dot product 0).
            Assert.Equal(m.is90 ? 0 : 1, dir.x * m.outMapVec.x + dir.y * m.outMapVec.y);
            dir = m.outMapVec;
        }
        // Best time is 13 per laid tile, so the six tiles here give 78.
        Assert.Equal(count * 13f, c.BestTime);
    }

    [Fact]
    public void TurnTileExitsByTheTable()
    {
        Map turn = Tile("Turn", true).GetComponent<Map>();
        HashSet<string> seen = new HashSet<string>();
        // With a seeded generator and twenty draws, both outcomes are expected to come up from a
        // northward entry.
        Random.InitState(0);
        for (int i = 0; i < 20; i++)
        {
            turn.ChooseRotateRandom(new Vector2(0, 1));
            // The yaw is rounded to a whole degree and wrapped at 360. Vector2's string form, such
            // as "(1.0, 0.0)", is used as the key.
            seen.Add((int)(turn.transform.eulerAngles.y + .5f) % 360 + " " + turn.outMapVec);
        }
        // Only two outcomes are allowed: yaw 0 exits east and yaw 90 exits west.
        Assert.Equal(new[] { "0 (1.0, 0.0)", "90 (-1.0, 0.0)" }, seen.OrderBy(s => s));
    }

    static ParkArea Park(out Rigidbody car)
    {
        ParkArea p = Add<ParkArea>("Park");
        // Parking completes after one second of holding, which the two parking tests measure
        // against.
        p.completeTime = 1;
        p.center = Trig<ParkTriger>("Center", V(0, 0), true, p.gameObject);
        // Side triggers sit one unit out on each axis. The car is scaled by half so that at the
        // origin it touches only the centre, while at x 0.5 it reaches a side.
        p.Sides = new[] { V(1, 0), V(-1, 0), V(0, 1), V(0, -1) }
            .Select(v => Trig<ParkTriger>("Side", v, true, p.gameObject)).ToArray();
        car = Add<Rigidbody>("Car");
        Box("ParkCube", V(0, 0), false, car.gameObject);
        car.transform.localScale = Vector3.one * .5f;
        return p;
    }

    [Fact]
    public void StillCarInTheCentreParks()
    {
        List<string> got = Listen("ParkComplete");
        Park(out _);
        Engine.Run(.5f);
        ParkInfo info = Object.FindObjectOfType<ParkInfo>();
        // Half of the one-second hold has passed, so the bar is expected to be between 0.4 and 0.5
        // full, with no completion yet.
        Assert.InRange(info.bar.fillAmount, .4f, .5f);
        Assert.Empty(got);
        Engine.Run(1);
        Assert.Equal(new[] { "ParkComplete" }, got);
        // After completion, ParkInfo is expected to be destroyed; Unity's bool operator is false
        // for destroyed objects.
        Assert.False(info);
    }

    [Fact]
    public void SideOrSpeedRestartsAndLeavingDropsTheBar()
    {
        List<string> got = Listen("ParkComplete");
        ParkArea p = Park(out Rigidbody car);
        Engine.Run(.7f);
        // Touching a side trigger resets the held time to zero.
        car.transform.position = V(.5f, 0);
        Engine.Frame();
        Assert.Equal(0, p.time);
        car.transform.position = V(0, 0);
        Engine.Run(.7f);
        // A moving car also resets the timer, even while it is in the centre.
        car.velocity = V(0, .1f);
        Engine.Frame();
        Assert.Equal(0, p.time);
        // Driving far away removes the parking UI. Because each hold was only 0.7 s, short of the
        // one second needed, no completion was ever sent.
        car.transform.position = V(0, 50);
        Engine.Run(.1f);
        Assert.Null(Object.FindObjectOfType<ParkInfo>());
        Assert.Empty(got);
    }

    [Fact]
    public void OnlyThePlayerFinishesOrFallsOut()
    {
        List<string> got = Listen("MissionComplete", "OutSide");
        Trig<EndTriger>("End", V(0, 0));
        Trig<OutSideTriger>("Out", V(10, 0));
        // Untagged boxes go first, onto the finish at x 0 and then onto the out-of-bounds trigger
        // at x 10; Player boxes follow in the same order. Only the Player pair may post, so
        // exactly two messages are expected, in that order.
        foreach (string tag in new[] { "Untagged", "Player" })
            for (int x = 0; x <= 10; x += 10)
            {
                Box(tag, V(x, 0), false).tag = tag;
                Engine.Frame();
            }
        Assert.Equal(new[] { "MissionComplete", "OutSide" }, got);
    }

    [Fact]
    public void StarSpinsWhileVisibleAndIsTakenOnce()
    {
        List<string> got = Listen("EatStar");
        EatStar star = Trig<EatStar>("Star", V(0, 0));
        MeshRenderer look = star.gameObject.AddComponent<MeshRenderer>();
        Engine.Run(.1f);
        Assert.NotEqual(0, star.transform.eulerAngles.y);
        // Hiding the renderer must stop the spin. Quaternion == is Unity's approximate equality.
        look.enabled = false;
        Engine.Frame();
        Quaternion r = star.transform.rotation;
        Engine.Run(.1f);
        Assert.True(r == star.transform.rotation);
        // Two player bodies reach the star in the same frame, but it is expected to post once and
        // destroy itself.
        for (int i = 0; i < 2; i++) Box("Bus", V(0, 0), false).tag = "Player";
        Engine.Frame();
        Assert.Equal(new[] { "EatStar" }, got);
        Assert.False(star);
    }

    [Fact]
    public void GoodsAreCountedAndAHitCrateFliesOffOnce()
    {
        List<string> got = Listen("GoodChange");
        GoodTriger g = Trig<GoodTriger>("Bus", V(0, 0));
        HitedBox crate = Trig<HitedBox>("Crate", V(0, 0), false, g.gameObject);
        Rigidbody body = crate.gameObject.AddComponent<Rigidbody>();
        crate.addForce = true;
        g.goods = new[] { crate.transform };
        Engine.Frame();
        // On its first frame the GoodTriger detaches each listed crate and counts it.
        Assert.Null(crate.transform.parent);
        Assert.Equal(1, g.totleGoods);
        BoxCollider player = Box("Bus", V(0, 0), false);
        player.tag = "Player";
        player.gameObject.AddComponent<Rigidbody>();
        Engine.Frame();
        Vector3 v = body.velocity;
        // The hit throws the crate straight up, with y at least 1000 and no x or z.
        Assert.True(v.y >= 1000 && v.x == 0 && v.z == 0);
        // A second collision sent by hand must not push the crate again.
        crate.SendMessage("OnCollisionEnter", new Collision { collider = player });
        Assert.Equal(v, body.velocity);
        Engine.Run(4.8f);
        // By 4.8 s two GoodChange messages have come and the count is back to zero. The crate is
        // still alive here and is gone within the next 0.3 s.
        Assert.Equal(new[] { "GoodChange", "GoodChange" }, got);
        Assert.Equal(0, g.totleGoods);
        Assert.True(crate);
        Engine.Run(.3f);
        Assert.False(crate);
    }

    [Fact]
    public void ItemBreaksAfterKeeTimeOfWheelContact()
    {
        CarItem c = Add<CarItem>("Cone");
        Renderer normal = Add<MeshRenderer>("Normal", c.gameObject), broken = Add<MeshRenderer>("Broken", c.gameObject);
        c.normalState = normal.gameObject;
        c.breakState = broken.gameObject;
        c.par = c.gameObject.AddComponent<ParticleSystem>();
        foreach (string hit in new[] { "OnWheelHitEnter", "OnWheelHitExit", "OnWheelHitEnter" })
        {
            // Before each message the particles must still be off, so the enter, exit and re-enter
            // steps 0.3 s apart do not break the item before the last one.
            Assert.False(c.par.isPlaying);
            c.SendMessage(hit);
            Engine.Run(.3f);
        }
        Assert.True(broken.enabled);
        Assert.False(normal.enabled);
        Assert.True(c.par.isPlaying);
        // Breaking also moves the item down to y -0.6.
        Assert.Equal(-.6f, c.transform.position.y, 3);
    }

    [Fact]
    public void BridgeShakesBreaksFallsAndGoes()
    {
        // The box from Trig is solid, with trigger false. A second, trigger collider is added so
        // the bridge can sense what is on it.
        BreakBridge b = Trig<BreakBridge>("Bridge", V(0, 0), false);
        Collider solid = b.GetComponent<Collider>();
        b.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        Rigidbody stone = Add<Rigidbody>("Stone", b.gameObject);
        stone.isKinematic = true;
        b.bodys = new[] { stone.transform };
        // The Player tag is set on the root Bus, not on the wheel collider itself.
        Box("Wheel", V(0, 0), false, Make("Bus")).transform.root.tag = "Player";
        Engine.Run(1);
        // After one second the stone has been shaken off its rest position, but the bridge is
        // still solid.
        Assert.NotEqual(Vector3.zero, stone.transform.localPosition);
        Assert.False(solid.isTrigger);
        Engine.Run(1.1f);
        // By 2.1 s the solid collider has become a trigger, so things on the bridge fall through.
        Assert.True(solid.isTrigger);
        Vector3 p = stone.transform.position;
        Engine.Frame();
        // The stone keeps moving frame by frame once the bridge breaks.
        Assert.NotEqual(p, stone.transform.position);
        Engine.Run(3);
        // Three seconds later the whole bridge object is deactivated.
        Assert.False(b.gameObject.activeSelf);
    }
}
