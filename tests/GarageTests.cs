// The Garage screen, Play and back, and the level select.
using System;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : World
{
    /// <summary>
    /// The scene builders set these each time Garage or LevelSelect loads, so tests read the live
    /// instances.
    /// </summary>
    Garage g;
    LevelSelect sel;
    /// <summary>
    /// The garage fire can's particle system, so tests can watch it stop and restart.
    /// </summary>
    ParticleSystem fire;
    /// <summary>
    /// Each Garage build hands these to PartyBus, so tests read the bus's current paint and wheel
    /// textures from them.
    /// </summary>
    Material body = new Material(), wheel = new Material();

    /// <summary>
    /// Registers builders for the three scenes, which Go and Open then load by name.
    /// </summary>
    public GarageTests()
    {
        Engine.AddScene("Garage", BuildGarage);
        Engine.AddScene("LevelSelect", BuildLevels);
        Engine.AddScene("Loading", () => Add<Loading>("Loading"));
    }

    static Image Img(string n, GameObject p = null) { return Add<Image>(n, p); }
    /// <summary>
    /// Reads the x scale. The UITween panels here start at 0 and read 1 once shown, and the plain
    /// objects stay at 1.
    /// </summary>
    static float S(string n) { return GameObject.Find(n).transform.localScale.x; }
    static string T(string n) { return GameObject.Find(n).GetComponent<Text>().text; }
    static float Fill(ImageSlot s) { return s.GetComponent<Image>().fillAmount; }
    static Texture Tex(string n) { return Resources.Load("CarTex/" + n) as Texture; }
    static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }
    /// <summary>
    /// Reads a car's saved record by key, such as car2.
    /// </summary>
    static GDECarData Car(string k) { GDECarData c; Main.Sington().GetGameDate().TryGetCustom(k, out c); return c; }
    static ItemBuyButton Row(ItemListCtrl l, int i) { return l.list[i].GetComponent<ItemBuyButton>(); }
    /// <summary>
    /// Presses Yes on the open dialog and runs a frame so the choice takes effect. If no dialog is
    /// open, Find gives null and this throws.
    /// </summary>
    static void Yes() { GameObject.Find("InfoWindows(Clone)").GetComponent<InfoWindowsCtrl>().OnYes(); Engine.Frame(); }
    /// <summary>
    /// Loads a scene and runs two frames before any check looks at it.
    /// </summary>
    static void Go(string s) { Application.LoadLevel(s); Engine.Frame(); Engine.Frame(); }
    static void Is(string scene) { Assert.Equal(scene, Application.loadedLevelName); }
    /// <summary>
    /// Waits 0.4 s after loading, then returns the Garage the builder just made.
    /// </summary>
    Garage Open() { Go("Garage"); Engine.Run(0.4f); return g; }

    /// <summary>
    /// Builds an item list with copyobj as the row template, whose colour, button, lock and price
    /// parts are wired and whose type is set.
    /// </summary>
    static ItemListCtrl List(string n, ItemBuyButton.ItemType t)
    {
        ItemListCtrl l = Add<ItemListCtrl>(n);
        l.plane = (RectTransform)Make("Plane", l.gameObject).transform;
        l.copyobj = Make("Row", l.gameObject);
        ItemBuyButton b = l.copyobj.AddComponent<ItemBuyButton>();
        b.type = t;
        b.paintColor = Img("C", l.copyobj);
        b.button = Img("B", l.copyobj);
        b.carlock = Img("L", l.copyobj);
        b.needmoney = Add<Text>("M", l.copyobj);
        return l;
    }

    void BuildGarage()
    {
        // These three are looked up only by name: S reads their scale and Find reads their Image
        // colour.
        Make("ViewBg");
        Make("PaintText");
        Make("WheelText");
        foreach (string n in new[] { "CarName", "CarNeedRealMoneyText" }) Add<Text>(n);
        foreach (string n in new[] { "BoardButton", "PaintButton", "WheelButton" }) Img(n);
        // These start at scale 0, so S reads 0 until a tween shows them.
        foreach (string n in new[] { "CarLock", "UpgradeButton", "PaintBanner", "WheelBanner", "BoardBanner" })
            Add<UITween>(n).transform.localScale = Vector3.zero;
        // PartyBus is wired while inactive, so body and wheel are set before its Awake.
        GameObject pb = Make("PartyBus");
        pb.SetActive(false);
        PartyBus bus = pb.AddComponent<PartyBus>();
        bus.body = body;
        bus.wheel = wheel;
        pb.SetActive(true);
        GarageFireCan can = Add<GarageFireCan>("FireCan");
        fire = can.gameObject.AddComponent<ParticleSystem>();
        can.list = new[] { fire };
        g = Add<Garage>("Garage");
        g.busSpace = Make("BusSpace").transform;
        g.leftButton = Make("Left");
        g.rightButton = Make("Right");
        g.carNeedMoney = Add<Text>("CarMoney");
        g.upDateNeedMoney = Add<Text>("UpMoney");
        g.fullDateNeedMoney = Add<Text>("FullMoney");
        g.paints = List("Paints", ItemBuyButton.ItemType.paint);
        g.wheels = List("Wheels", ItemBuyButton.ItemType.wheel);
        g.borads = List("Boards", ItemBuyButton.ItemType.board);
        g.speedInfo = Img("Speed").gameObject.AddComponent<ImageSlot>();
        g.handlingInfo = Img("Handling").gameObject.AddComponent<ImageSlot>();
        g.daily = Make("Daily");
        // The daily panel starts hidden. Whether it appears is left to Garage.
        g.daily.SetActive(false);
    }

    void BuildLevels()
    {
        GameObject template = Make("Icon");
        template.SetActive(false);
        LevelIcon icon = template.AddComponent<LevelIcon>();
        icon.levelText = Add<Text>("T", template);
        icon.lockimage = Img("L", template);
        icon.star = Img("S", template);
        // Three star images under the star object, lit or dark through lightStar and darkStar.
        icon.stars = new[] { Img("1", icon.star.gameObject), Img("2", icon.star.gameObject), Img("3", icon.star.gameObject) };
        icon.lightStar = new Sprite();
        icon.darkStar = new Sprite();
        sel = Add<LevelSelect>("LevelSelect");
        // maker and pageSelect are the same SelectType1, and its list holds the icons the level
        // test reads.
        sel.maker = sel.pageSelect = Add<SelectType1>("List");
        sel.maker.template = template;
    }

    [Fact]
    public void BrowsingOpensOnSavedCarAndStopsAtEnds()
    {
        User.nowcar = "car2";
        Open();
        // car2 is index 1, so the saved car opens on the second show.
        Assert.Equal(1, g.nowCar);
        Assert.StartsWith("Bus2", g.carShows[1].name);
        Assert.True(g.carShows[1].activeSelf && !g.carShows[0].activeSelf);
        Assert.Equal(1, S("CarLock"));
        Assert.Equal("Party Bus", T("CarName"));
        Assert.Equal("$1.99", T("CarNeedRealMoneyText"));
        Assert.Equal("300", g.carNeedMoney.text);
        Assert.Equal("200", g.upDateNeedMoney.text);
        // The fills expected for car2 are 10/70 ≈ 0.143 for speed and 2/14.5 ≈ 0.138 for handling.
        Assert.Equal(10f / 70, Fill(g.speedInfo), 3);
        Assert.Equal(2f / 14.5f, Fill(g.handlingInfo), 3);
        Assert.Equal(2, g.paints.list.Count);
        // The fire is stopped first, so the check below proves that switching cars restarts it.
        fire.Stop();
        g.OnRight();
        g.OnRight();
        // Two presses to the right reach the last car, index 2, which hides the right button.
        Assert.Equal(2, g.nowCar);
        Assert.False(g.rightButton.activeSelf);
        Assert.Equal(80f / 95, Fill(g.speedInfo), 3);
        Assert.True(fire.isPlaying);
        // Three presses to the left from index 2 stop at 0, so the third does nothing.
        g.OnLeft();
        g.OnLeft();
        g.OnLeft();
        Engine.Run(0.4f);
        Assert.Equal(0, g.nowCar);
        Assert.False(g.leftButton.activeSelf);
        Assert.True(g.rightButton.activeSelf && g.carShows[0].activeSelf);
        Assert.Equal(0, S("CarLock"));
        Assert.Equal("City Bus", T("CarName"));
        Assert.Equal(3, g.paints.list.Count);
    }

    [Fact]
    public void BuyCarWithCoinsUnlocksItOrAsksToGoToTheShop()
    {
        // The 200 left after car2's 300 price means 500 coins at the start. car3 then costs more
        // than 200, so the first Yes buys nothing, and the second Yes, on the shop prompt, leads
        // to Shop after 2 s.
        Open();
        g.OnRight();
        g.BuyCar();
        Yes();
        Assert.Equal(200, User.money);
        Assert.True(Car("car2").isunlcok);
        g.OnRight();
        g.BuyCar();
        Yes();
        Assert.Equal(200, User.money);
        Assert.False(Car("car3").isunlcok);
        Yes();
        Engine.Run(2);
        Is("Shop");
    }

    [Fact]
    public void UpgradeSpendsCoinsAndHidesButtonAtLevelFive()
    {
        Open();
        // One coin upgrade takes car1 to level 2 for 100 coins (500 to 400). Each WatchSuccess
        // adds a level, and the button stays until level 5, where it hides.
        g.OnClickUpdate();
        Yes();
        Assert.Equal(400, User.money);
        Assert.Equal(2, Car("car1").nowLevel);
        g.WatchSuccess();
        g.WatchSuccess();
        Assert.Equal(1, S("UpgradeButton"));
        g.WatchSuccess();
        Engine.Run(0.4f);
        Assert.Equal(5, Car("car1").nowLevel);
        Assert.Equal(0, S("UpgradeButton"));
    }

    [Fact]
    public void UpgradeWithTooFewCoinsAsksToGoToTheShop()
    {
        Open();
        // 50 coins is below the 100 an upgrade costs here.
        User.money = 50;
        g.OnClickUpdate();
        Yes();
        Assert.Equal(50, User.money);
        Assert.Equal(1, Car("car1").nowLevel);
        Assert.StartsWith("Not enough coins", GameObject.Find("InfoWindows(Clone)").GetComponent<InfoWindowsCtrl>().message.text);
    }

    [Fact]
    public void MoneyBuysCarOrFullUpgradeOnlyWhenPaid()
    {
        Open();
        // Both real-money calls go through SDKManager. Until answerPaid is set, it logs the bill
        // as unpaid and nothing changes, so car1 stays at level 1.
        g.OnFullUpdate();
        g.OnRight();
        g.OnRealMoneyBuy();
        Assert.True(Logged("BillItem buy_car2: unpaid"));
        Assert.Equal(1, Car("car1").nowLevel);
        Assert.False(Car("car2").isunlcok);
        SDKManager.Instance().answerPaid = true;
        // A paid purchase unlocks car2 with its second paint and first wheel, at level 0, and
        // opens no interstitial.
        g.OnRealMoneyBuy();
        GDECarData c = Car("car2");
        Assert.True(c.isunlcok && c.paint_list[1].isunlcok && c.wheel_list[0].isunlcok);
        Assert.Equal(0, c.nowLevel);
        Assert.False(SDKManager.Instance().isAdmobInterstitialOpen);
        // A paid full upgrade takes car2 straight to level 5.
        g.OnFullUpdate();
        Assert.Equal(5, Car("car2").nowLevel);
    }

    [Fact]
    public void ItemsEquipOrAreBoughtAndRepaintTheBus()
    {
        Open();
        // Paint row 1 costs 200, which takes 500 to 300, equips car1_paint2 and draws it. Row 0 is
        // already owned, so it equips with no dialog.
        Assert.Same(Tex("car1_paint1"), body.GetTexture("_MainTex"));
        Assert.Equal("200", Row(g.paints, 1).needmoney.text);
        Row(g.paints, 1).OnClick();
        Yes();
        Assert.Equal(300, User.money);
        Assert.Equal("car1_paint2", Car("car1").nowpaint.Key);
        Assert.Same(Tex("car1_paint2"), body.GetTexture("_MainTex"));
        Assert.False(Row(g.paints, 1).carlock.gameObject.activeSelf);
        Row(g.paints, 0).OnClick();
        Assert.Null(GameObject.Find("InfoWindows(Clone)"));
        Assert.Equal("car1_paint1", Car("car1").nowpaint.Key);
        Assert.Same(Tex("car1_paint1"), body.GetTexture("_MainTex"));
        // The board row gives no dialog, only a WheelUpdate log.
        Row(g.borads, 0).OnClick();
        Assert.True(Logged("WheelUpdate"));
        // Wheel row 1 costs 300, which takes 300 to 0. With 0 coins, paint row 2's first Yes buys
        // nothing and the second leads to Shop.
        Row(g.wheels, 1).OnClick();
        Yes();
        Assert.Equal(0, User.money);
        Assert.Same(Tex("car1_wheel2"), wheel.GetTexture("_MainTex"));
        Row(g.paints, 2).OnClick();
        Yes();
        Assert.False(Car("car1").paint_list[2].isunlcok);
        Yes();
        Engine.Run(2);
        Is("Shop");
    }

    [Fact]
    public void TabsSwitchBannersAndDailyPanelShowsUntilTaken()
    {
        Open();
        Assert.True(g.daily.activeSelf);
        // A sum of 2 means banner and text are both at scale 1; a sum of 0 means both are hidden.
        Assert.Equal(2, S("PaintBanner") + S("PaintText"));
        Assert.Equal(0, S("WheelBanner") + S("WheelText"));
        g.WheelClick();
        Engine.Run(0.4f);
        Assert.Equal(0, S("PaintBanner") + S("PaintText"));
        Assert.Equal(2, S("WheelBanner") + S("WheelText"));
        g.BoardClick();
        Engine.Run(0.4f);
        Assert.Equal(0, S("WheelBanner"));
        Assert.Equal(1, S("BoardBanner"));
        // The selected tab's button is white, and the others get green 0.5.
        Assert.Equal(Color.white, GameObject.Find("BoardButton").GetComponent<Image>().color);
        Assert.Equal(0.5f, GameObject.Find("WheelButton").GetComponent<Image>().color.g);
        // Storing today's date under DailyBonusDate marks the bonus as taken, so the next open
        // keeps the panel hidden.
        PlayerPrefs.SetString("DailyBonusDate", DateTime.Now.ToString("yyyy-MM-dd"));
        Assert.False(Open().daily.activeSelf);
    }

    [Fact]
    public void PlaySavesCarAndBacksReturn()
    {
        Open();
        g.OnRight();
        // Browsing alone saves nothing. Play writes car2, LevelSelect follows 2 s later, and an ad
        // call is logged.
        Assert.Equal("car1", User.nowcar);
        g.Play();
        Engine.Frame();
        Assert.Equal("car2", User.nowcar);
        Is("Garage");
        Engine.Run(2);
        Is("LevelSelect");
        Assert.True(Logged("Showad"));
        // Back goes through Loading to Garage, one frame per step.
        sel.Back();
        Engine.Frame();
        Is("Loading");
        Engine.Frame();
        Is("Garage");
        // OnBack reaches SceneSelect after 2 s.
        g.OnBack();
        Engine.Run(2);
        Is("SceneSelect");
    }

    [Fact]
    public void LevelSelectShowsMapLevelsAndPlaysOnlyUnlockedOnes()
    {
        Go("LevelSelect");
        // The icons are the components on the entries of maker.list.
        LevelIcon[] icons = Array.ConvertAll(sel.maker.list.ToArray(), o => o.GetComponent<LevelIcon>());
        // The map has three levels. Level 2 shows one lit star, level 1 shows all three, and level
        // 3 is locked, with its text off and its stars scaled away.
        Assert.Equal(3, icons.Length);
        Assert.Equal("2", icons[1].levelText.text);
        Assert.Same(icons[1].lightStar, icons[1].stars[0].sprite);
        Assert.False(icons[1].stars[1].gameObject.activeSelf);
        Assert.True(icons[0].stars[2].gameObject.activeSelf);
        Assert.True(icons[2].islock && icons[2].lockimage.enabled && !icons[2].levelText.enabled);
        Assert.Equal(0, icons[2].star.transform.localScale.x);
        // A locked icon only plays the click sound: the level stays 1 and the scene stays
        // LevelSelect.
        icons[2].OnClick();
        Engine.Frame();
        Assert.True(Logged("Menu_Click01"));
        Assert.Equal(1, User.nowlevel);
        Is("LevelSelect");
        // An open icon saves its level at once and goes through Loading to ingame.
        icons[1].OnClick();
        Assert.Equal(2, User.nowlevel);
        Assert.True(Logged("PlayLevel, Level2"));
        Engine.Frame();
        Is("Loading");
        Engine.Frame();
        Is("ingame");
    }
}
