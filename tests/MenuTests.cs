// Menus: start screen, cover, help, map select and unlocking, shop, exit prompt, game data, controls.
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>
/// Tests the menu flow: the start screen by locale, the cover screen's volume toggles and settings
/// panel, help, map selection with paging, unlocking maps with coins or a paid purchase, shop
/// offers, the Escape exit prompt, game data lookups and touch driving controls. Scenes are
/// registered as builders with Engine.AddScene and entered through Go. Transitions made through
/// ChangeScene are checked after a two-second run by Changed, which also reads lastSceneName. M, U
/// and Sdk reach singletons, so tests read and write user data such as money and nowScene directly.
/// Default data starts money at 500.
/// </summary>
public class MenuTests : World
{
    /// <summary>
    /// The colour expected on unselected map cards and on a remove-ads button created after ads
    /// were removed.
    /// </summary>
    static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f);
    static Main M { get { return Main.Sington(); } }
    static GDEUserDataData U { get { return M.GetUserData(); } }
    static SDKManager Sdk { get { return SDKManager.Instance(); } }
    /// <summary>
    /// Set by MapScene and read by Shown and the map-select test.
    /// </summary>
    SceneSelect ss; SelectType2 sel; PagePoint1 pp;

    /// <summary>
    /// The frame after loading lets the scene builder's new objects start.
    /// </summary>
    static void Go(string scene) { Application.LoadLevel(scene); Engine.Frame(); }
    /// <summary>
    /// Runs one frame per step, so a chain through Loading into the next scene can be checked one
    /// hop at a time.
    /// </summary>
    static void Loads(string scene) { Engine.Frame(); Assert.Equal(scene, Application.loadedLevelName); }
    static void Changed(string to, string from)
    {
        // Two seconds covers the transition before the new scene and the recorded source scene are
        // checked.
        Engine.Run(2);
        Assert.Equal(to, Application.loadedLevelName);
        Assert.Equal(from, ChangeScene.lastSceneName);
    }
    /// <summary>
    /// The handler is wired, so setting isOn in a test calls it just as a click would.
    /// </summary>
    static Toggle Tg(UnityAction<bool> f) { Toggle t = Add<Toggle>("T"); t.onValueChanged.AddListener(f); return t; }
    /// <summary>
    /// Panels start at scale zero, so Scale can see a tween bring them to full size or back.
    /// </summary>
    static Transform Panel(string name) { Transform t = Add<UITween>(name).transform; t.localScale = Vector3.zero; return t; }
    /// <summary>
    /// Half a second is enough for a tween to finish, so an exact scale compare is used.
    /// </summary>
    static void Scale(Transform t, float s) { Engine.Run(0.5f); Assert.True(t.localScale == Vector3.one * s); }
    static bool Vol(float mixer, float music)
    {
        return PersistentAudioSettings.MixerVolume == mixer && PersistentAudioSettings.MusicVolume == music;
    }

    [Fact]
    public void StartScreen_ChineseShowsPanelWithLinks_OthersGoToCover()
    {
        // With a zh_CN locale the start screen is expected to show its panel and load no level,
        // shown by an empty level name.
        System.Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        GameObject panel = Make("Conver");
        panel.SetActive(false);
        Suoqu s = Add<Suoqu>("S");
        s.conver = panel;
        Engine.Frame();
        Assert.True(panel.activeSelf && Application.loadedLevelName == "");
        s.OnGooglePlay(); s.OnZallalin();
        Assert.True(Logged("OpenURL https://play.google.com/") && Logged("OpenURL http://developer-site"));
        // Under zh_TW, a second start screen goes straight to Cover instead.
        System.Environment.SetEnvironmentVariable("LANG", "zh_TW.UTF-8");
        Add<Suoqu>("S2"); Engine.Frame();
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void Cover_LoadsData_TogglesVolumes_SettingsOpenClose_HelpAndPlay()
    {
        Cover c = null;
        Transform cover = null, set = null;
        // With the mixer at zero before Cover loads, its sound toggle starts off while music
        // starts on.
        PersistentAudioSettings.MixerVolume = 0;
        Engine.AddScene("Cover", () =>
        {
            c = Add<Cover>("C");
            c.sound = Tg(c.OnSound); c.music = Tg(c.OnMusic);
            cover = Panel("Cover"); set = Panel("Setting");
        });
        Go("Cover");
        Scale(cover, 1);
        Assert.NotNull(GameObject.Find("Main").GetComponent<Main>().GetUserData());
        Assert.True(!c.sound.isOn && c.music.isOn);
        c.sound.isOn = true; c.music.isOn = false;
        // Turning sound on and music off is expected to set the mixer to 1 and music to 0.
        Assert.True(Vol(1, 0));
        // OnSetting toggles the settings panel open and shut; OnCloseSetting only closes it.
        c.OnSetting(); Scale(set, 1);
        c.OnSetting(); Scale(set, 0);
        c.OnSetting(); Scale(set, 1);
        c.OnCloseSetting(); Scale(set, 0);
        c.OnSetting(); Scale(set, 1);
        c.OnHelp(); Changed("Help", "Cover");
        Go("Cover");
        c.OnPlayer(); Changed("SceneSelect", "Cover");
    }

    [Fact]
    public void SoundSetting_TogglesFollowAndSetVolumes()
    {
        // Music at zero makes the music toggle start off while sound starts on; flipping both is
        // expected to swap the volumes.
        PersistentAudioSettings.MusicVolume = 0;
        SoundSetting s = Add<SoundSetting>("S");
        s.sound = Tg(s.OnSound); s.music = Tg(s.OnMusic);
        Engine.Frame();
        Assert.True(s.sound.isOn && !s.music.isOn);
        s.sound.isOn = false; s.music.isOn = true;
        Assert.True(Vol(0, 1));
    }

    [Fact]
    public void Help_ShowsPanel_PlayAndBack()
    {
        HelpCtrl h = null;
        Transform p = null;
        Engine.AddScene("Help", () => { p = Panel("Help"); h = Add<HelpCtrl>("H"); });
        Go("Help");
        Scale(p, 1);
        h.OnPlay(); Changed("SceneSelect", "Help");
        Go("Help");
        h.OnBack(); Changed("Cover", "Help");
    }

    // A map card wired while inactive, as the scene's template is.
    static SceneButton Card(GameObject parent)
    {
        GameObject g = Make("Card", parent);
        g.SetActive(false);
        SceneButton c = g.AddComponent<SceneButton>();
        // The card's texts, images and buy buttons are all assigned before it is ever activated.
        c.sceneName = Add<Text>("N", g); c.needCoin = Add<Text>("C", g); c.needMoney = Add<Text>("M", g);
        c.view = Add<Image>("V", g); c.lockImage = Add<Image>("L", g); c.outLine = Add<Image>("O", g);
        c.buyButton = Make("B", g); c.buyButton2 = Make("B2", g);
        return c;
    }

    void MapScene()
    {
        // The root stays inactive until every reference is set, so the list, selector and page
        // dots start up fully wired.
        GameObject r = Make("SS");
        r.SetActive(false);
        sel = Add<SelectType2>("List", r);
        sel.template = Card(r).gameObject;
        ss = r.AddComponent<SceneSelect>();
        ss.sceneCreator = sel; ss.info = Add<Text>("Info", r); ss.nextButton = Make("Next", r);
        pp = Add<PagePoint1>("Dots", r);
        pp.selector = sel; pp.choosePoint = Resources.Load<Sprite>("Icon/Paint"); pp.noChoosePoint = Resources.Load<Sprite>("Icon/Board");
        r.SetActive(true);
    }

    SceneButton Shown(int i) { return sel.list[i].GetComponent<SceneButton>(); }

    [Fact]
    public void MapSelect_OpensOnCurrent_WrapsLightsOneCard_NextThroughLoading_Back()
    {
        // Starting with Scene2 current, the list is expected to open on page 1 with Next hidden.
        U.nowScene = "Scene2";
        Engine.AddScene("SceneSelect", MapScene);
        Engine.AddScene("Loading", () => Add<Loading>("L"));
        Go("SceneSelect");
        Engine.Run(0.2f);
        Assert.Equal(new[] { "Scene1", "Scene2" }, sel.list.ConvertAll(g => g.GetComponent<SceneButton>().data.Key));
        Assert.True(sel.nowPage == 1 && !ss.nextButton.activeSelf);
        Assert.Equal("Cross the desert at dusk.", ss.info.text);
        // There is one dot per map, and the current page's dot uses the chosen sprite.
        Assert.True(pp.points.Count == 2 && pp.points[1].sprite == pp.choosePoint);
        // OnRight from the last page wraps round to page 0. Only the current card stays white and
        // the others turn Grey.
        ss.OnRight(); Engine.Frame();
        Assert.True(sel.nowPage == 0 && ss.nextButton.activeSelf);
        Assert.Equal("Drive the bus through the town.", ss.info.text);
        Assert.True(Shown(0).view.color == Color.white && Shown(1).view.color == Grey);
        Assert.Same(pp.choosePoint, pp.points[0].sprite);
        ss.OnLeft();
        Assert.True(sel.nowPage == 1 && Shown(0).view.color == Grey);
        // Next goes through Loading to Garage and makes Scene1 current.
        ss.OnLeft(); ss.OnNext(); Loads("Loading"); Loads("Garage");
        Assert.Equal("Scene1", U.nowScene);
        Go("SceneSelect");
        ss.OnBack(); Changed("Cover", "SceneSelect");
    }

    static SceneButton Map2()
    {
        SceneButton c = Card(null);
        c.gameObject.SetActive(true);
        // The card is activated before LoadData so it shows Scene2's data.
        c.LoadData("Scene2");
        return c;
    }
    static void Yes()
    {
        // Confirms the prompt window, found by its instantiated clone name.
        GameObject.Find("InfoWindows(Clone)").GetComponent<InfoWindowsCtrl>().OnYes();
        Engine.Frame();
    }
    static bool Open2() { GDESceneDataData d; M.GetGameDate().TryGetCustom("Scene2", out d); return d.isunlcok; }

    [Fact]
    public void UnlockMapWithCoins_UnlocksAndMakesCurrent()
    {
        SceneButton c = Map2();
        c.OnBuy(); Yes();
        // Money falls from 500 to 100, so unlocking Scene2 costs 400.
        Assert.True(Open2() && U.nowScene == "Scene2" && U.money == 100);
        Assert.False(c.lockImage.gameObject.activeSelf);
    }

    [Fact]
    public void UnlockMapWithCoins_TooFewAsksToGoToShop()
    {
        // At 399 coins, one short, the first Yes leaves the map locked and the money untouched. A
        // second Yes on the next prompt is expected to open Shop, with no earlier scene recorded.
        U.money = 399;
        Map2().OnBuy(); Yes();
        Assert.True(!Open2() && U.money == 399);
        Yes(); Changed("Shop", "");
    }

    [Fact]
    public void UnlockMapWithMoney_OnlyWhenPaid()
    {
        SceneButton c = Map2();
        // Unless the SDK reports the purchase as paid, nothing unlocks.
        c.OnBuyByRealMoney();
        Assert.False(Open2());
        Sdk.answerPaid = true;
        c.OnBuyByRealMoney();
        Assert.True(Open2() && U.nowScene == "Scene2");
    }

    static RemoveAdButton AdButton() { return Add<Image>("R").gameObject.AddComponent<RemoveAdButton>(); }

    [Fact]
    public void Shop_OffersAddCoinsOrRemoveAdsWhenPaid_AdButtonGrey_BackThroughLoading()
    {
        SpecialOffer coins = Add<SpecialOffer>("O"), noAds = Add<SpecialOffer>("A");
        coins.AddCoin = 1000; noAds.removeAd = true;
        RemoveAdButton lit = AdButton();
        // Without payment, neither offer changes money from 500, and the interstitial flag stays
        // open.
        coins.ClickBuy(); noAds.ClickBuy();
        Engine.Frame();
        Assert.True(U.money == 500 && Sdk.isAdmobInterstitialOpen);
        Sdk.answerPaid = true;
        coins.ClickBuy(); noAds.ClickBuy();
        RemoveAdButton grey = AdButton();
        Engine.Frame();
        // Once paid, coins rise from 500 to 1500, ads are off and both offers are destroyed, which
        // == null shows for Unity objects.
        Assert.True(U.money == 1500 && !Sdk.isAdmobInterstitialOpen && coins == null && noAds == null);
        // An ad button made before ads were removed stays white; one made after is Grey.
        Assert.True(lit.GetComponent<Image>().color == Color.white && grey.GetComponent<Image>().color == Grey);
        Engine.AddScene("Loading", () => Add<Loading>("L"));
        ChangeScene.lastSceneName = "Garage";
        // Shop's Back goes through Loading to the scene recorded in lastSceneName, and the fade is
        // gone a second later.
        Add<Shop>("Shop").Back(); Loads("Loading"); Loads("Garage");
        Engine.Run(1);
        Assert.True(GameObject.Find("FadeEffect") == null && ChangeScene.lastSceneName == "Garage");
    }

    static int Esc()
    {
        // Returns how many exit prompts exist after one Escape press and a frame.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        return Object.FindObjectsOfType<ExitGame>().Length;
    }

    [Fact]
    public void ExitPrompt_OnceOnEscape_YesNoMoreGames()
    {
        Main.Sington();
        Assert.Equal(1, Esc());
        // A second Escape must not add another prompt, and the interstitial is shown only once.
        Assert.Equal(1, Esc());
        Assert.Single(Engine.Logs.FindAll(l => l.Contains("ShowInterstitialAds")));
        Object.FindObjectOfType<ExitGame>().No(); Engine.Frame();
        Assert.Null(GameObject.Find("ExitGame"));
        Assert.Equal(1, Esc());
        Object.FindObjectOfType<ExitGame>().ShowMoreGames(); Engine.Frame();
        Assert.True(Logged("OpenMoreGames") && GameObject.Find("ExitGame") == null);
        Esc();
        Object.FindObjectOfType<ExitGame>().Yes();
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void ExitPrompt_NotOnLoadingOrIngame()
    {
        Main.Sington();
        // On the Loading and ingame scenes, Escape opens no prompt and shows no ad.
        Go("Loading"); Assert.Equal(0, Esc());
        Go("ingame"); Assert.Equal(0, Esc());
        Assert.False(Logged("ShowInterstitialAds"));
    }

    [Fact]
    public void GameData_KeysLevelsAndUser()
    {
        Assert.True(M.GetGameDate().ContainsKey("car3"));
        Assert.Equal(new[] { "car1", "car2", "car3" }, M.GetKeysBySchema("Car"));
        // Level 4 belongs to Scene2, while level 9 has no data and returns null.
        Assert.Equal("Scene2", M.GetNowLevelData(4).belongscene);
        Assert.Null(M.GetNowLevelData(9));
        Assert.Equal(500, U.money);
    }

    /// <summary>
    /// Runs a frame so the animator takes the new input before its state is checked.
    /// </summary>
    static void Lean(Animator a, string state) { Engine.Frame(); Assert.True(a.GetCurrentAnimatorStateInfo(0).IsName(state)); }

    [Fact]
    public void Controls_SavedTypeMarker_TouchAxis_DriverLeans()
    {
        // The saved type 2 is expected to light only the third marker. Choose1 saves 0 and moves
        // the light to the first marker.
        PlayerPrefs.SetInt("CtrlType", 2);
        CtrlChoose cc = Add<CtrlChoose>("CC");
        cc.yess = new[] { Make("A"), Make("B"), Make("C") };
        DirCtrl d = Add<DirCtrl>("D");
        d.button = Add<AxisTouchButton>("T"); d.dButton = Add<Image>("U"); d.rButton = Add<Image>("R");
        Animator a = Add<Animator>("Man");
        a.gameObject.AddComponent<DriverMan>();
        Lean(a, "IdleDrive");
        Assert.True(cc.yess[2].activeSelf && !cc.yess[0].activeSelf && !cc.yess[1].activeSelf);
        cc.Choose1();
        Assert.True(PlayerPrefs.GetInt("CtrlType", 9) == 0 && cc.yess[0].activeSelf && !cc.yess[2].activeSelf);
        // Pressing while the left side is chosen gives a Horizontal axis of -1, and the driver
        // leans left.
        d.OnDown(); d.button.OnPointerDown(null);
        Assert.Equal(-1, CrossPlatformInputManager.GetAxis("Horizontal"));
        Lean(a, "DriveTurnLeft");
        d.OnUp(); d.button.OnPointerDown(null);
        Lean(a, "DriveTurnRight");
        // Releasing returns the driver to IdleDrive.
        d.button.OnPointerUp(null); Lean(a, "IdleDrive");
    }
}
