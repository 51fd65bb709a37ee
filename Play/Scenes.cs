// The start's scene builders: each makes in code the objects a scene file would hold, with the
// fields the game's scripts read and the buttons wired as the scene wires them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Play
{
    /// <summary>
    /// Engine.Load looks a scene up by name here and runs its builder once the unkept root objects
    /// are gone. City, Forest and Snow all map to Race.
    /// </summary>
    static void AddScenes()
    {
        Engine.scenes["Title"] = Title;
        Engine.scenes["Tutorial"] = Tutorial;
        Engine.scenes["GameUI"] = GameUI;
        Engine.scenes["Loading"] = Loading;
        Engine.scenes["City"] = Race;
        Engine.scenes["Forest"] = Race;
        Engine.scenes["Snow"] = Race;
    }

    /// <summary>
    /// Engine.Click and the frame loop only see objects active in the hierarchy, so a child of an
    /// inactive parent stays out of reach until the parent is shown.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The listener runs as soon as Engine.Click finds an active button of this name, with no frame
    /// in between.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action click, bool active = true)
    {
        Button button = Add<Button>(name, parent, active);
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>Fills each empty object field of the script with the scene object of the field's
    /// name, as the scene file's references do.</summary>
    static void Bind(MonoBehaviour script)
    {
        // Fields are matched by name against Engine.objects in creation order, so the first object
        // made with that name wins.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            GameObject g = Engine.objects.FirstOrDefault(o => o.name == field.Name);
            // Fields that are already set are skipped, so arrays and references assigned before
            // Bind are kept. Value-type fields box to non-null, so they are never touched.
            if (g == null || field.GetValue(script) != null) continue;
            // A GameObject field gets the object itself. Any other field type gets that object's
            // component of the field's type, or null when the object has none.
            field.SetValue(script, field.FieldType == typeof(GameObject) ? g : g.GetComponent(field.FieldType));
        }
    }

    static void Title()
    {
        Obj("GUIManager").AddComponent<GUIManager>();
        GameObject canvas = Obj("Canvas");
        Image title = Add<Image>("title", canvas);
        title.color.a = 0;
        title.transform.localScale = new Vector3(0, 0, 1);
        // Bind runs after the title image exists so the name lookup can find it.
        Bind(Add<TitlePageHandler>("TitlePage", canvas));

        SoundHandler sound = Add<SoundHandler>("SoundHandler");
        // Enum.GetNames lists names in value order, so SoundHandler can use (int)clip as an index
        // into this array.
        sound.clips = Enum.GetNames(typeof(SOUND_CLIP)).Select(n => new AudioClip { name = n }).ToArray();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.effectSource = sound.gameObject.AddComponent<AudioSource>();
        // SoundHandler and AdsManager call DontDestroyOnLoad in Start, which runs on the first
        // frame. A load asked for before that frame still removes them.
        Add<AdsManager>("AdsManager");
    }

    static void Tutorial()
    {
        Obj("GUIManager").AddComponent<GUIManager>();
        TutorialHandler tutorial = Add<TutorialHandler>("Tutorial", Obj("Canvas"));
        Btn("BTN_DONE", tutorial.gameObject, tutorial.OnClickDone);
    }

    static void Loading()
    {
        Obj("GUIManager").AddComponent<GUIManager>();
        // LoadingHandler's one-second Invoke is 10 frames of 0.1 s at a time scale of 1.
        Add<LoadingHandler>("Loading", Obj("Canvas"));
    }

    /// <summary>
    /// Slot i shows jetSkiPrices[i] as its price text; slot 0 costs nothing.
    /// </summary>
    static readonly int[] jetSkiPrices = { 0, 5000, 10000, 20000, 30000, 50000, 75000, 150000, 300000, 500000 };

    static void GameUI()
    {
        Obj("GUIManager").AddComponent<GUIManager>();
        Camera camera = Add<Camera>("Main Camera");
        GameObject canvas = Obj("Canvas");
        UIHandler ui = Add<UIHandler>("UIHandler", canvas);

        MenuPageHandler menu = Add<MenuPageHandler>("MenuPage", canvas);
        foreach (string name in new[] { "BTN_CITY", "BTN_FOREST", "BTN_SNOW" })
        {
            // Below the screen until the page slides it in.
            Btn(name, menu.gameObject, () => menu.OnClick(name)).transform.position = new Vector3(0, -600, 0);
        }
        Bind(menu);

        // The page starts hidden; UIHandler shows it as page ID 1.
        UpgradeHandler upgrade = Add<UpgradeHandler>("UpgradePage", canvas, false);
        GameObject page = upgrade.gameObject;
        foreach (string name in new[] { "BTN_LEFT", "BTN_RIGHT", "BTN_BACK", "BTN_STORE", "BTN_UNLOCK_ALLJETSKI", "BTN_FREE_COINS", "BTN_OFFERS" })
        {
            Btn(name, page, () => upgrade.OnClick(name));
        }
        Add<Image>("TEX_COUNT", page);
        Label("TEXT_COINS", page);
        Obj("JetSkies", page);
        upgrade._UpgradeTex = new UpgradeTex[10];
        upgrade.BTN_NEXT = new Button[10];
        upgrade.BTN_BUY_UPGRADE = new Button[10];
        upgrade.TEX_PRICE_BG = new Image[10];
        upgrade.TEXT_PRICE = new Text[10];
        upgrade.JetSkiPos = new int[10];
        for (int i = 0; i < 10; i++)
        {
            // Slot 0 has no suffix and slot 3 gets "_03", giving names such as BTN_NEXT_03.
            string suffix = i == 0 ? "" : "_0" + i;
            GameObject slot = Obj("Slot" + i, page);
            upgrade._UpgradeTex[i] = new UpgradeTex { ID = i, _object = slot };
            // The next buttons start inactive, so Engine.Click can't press them until they are
            // shown. The closure captures the suffix of its own loop pass.
            upgrade.BTN_NEXT[i] = Btn("BTN_NEXT" + suffix, slot, () => upgrade.OnClick("BTN_NEXT" + suffix), false);
            upgrade.BTN_BUY_UPGRADE[i] = Btn("BTN_BUY_UPGRADE" + suffix, slot, () => upgrade.OnClick("BTN_BUY_UPGRADE" + suffix));
            upgrade.TEX_PRICE_BG[i] = Add<Image>("TEX_PRICE_BG" + suffix, slot);
            upgrade.TEXT_PRICE[i] = Label("TEXT_PRICE" + suffix, slot, "" + jetSkiPrices[i]);
            // The positions step by -20, from 0 down to -180 for slot 9.
            upgrade.JetSkiPos[i] = -20 * i;
        }
        upgrade.mainCamera = camera;
        // The arrays and mainCamera are already set, so Bind fills only the remaining named fields
        // such as BTN_LEFT and TEXT_COINS.
        Bind(upgrade);

        GameObject store = Obj("StorePage", canvas, false);
        Btn("BTN_CLOSE_STORE", store, () => store.SetActive(false));
        ui._UISubObject = new[] { new UISubObject { _object = store } };
        // _UIObject is non-public and is set by reflection. ID 0 is the menu and ID 1 is the
        // upgrade page.
        typeof(UIHandler).GetField("_UIObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui,
            new[] { new UIObject { ID = 0, _object = menu.gameObject }, new UIObject { ID = 1, _object = page } });

        OfferHandler offers = Add<OfferHandler>("Offers", canvas);
        offers.OfferPopup = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject popup = offers.OfferPopup[i] = Obj("OfferPopup" + i, offers.gameObject, false);
            // Each popup variable is declared inside the loop, so each close button hides its own
            // popup. ShowOfferPopup activates only the chosen index.
            Btn("BTN_CLOSE_OFFER", popup, () => popup.SetActive(false));
        }
    }

    /// <summary>City, Forest and Snow: the same race, told apart by the scene's name.</summary>
    static void Race()
    {
        Obj("GUIManager").AddComponent<GUIManager>();
        InGameHandler game = Add<InGameHandler>("InGame");
        Add<DatabaseHandler>("Database");
        GameObject canvas = Obj("Canvas");
        GameObject hud = Obj("HUD", canvas);
        GameObject fail = Obj("LevelFail", canvas, false);
        GameObject pause = Obj("Pause", canvas, false);
        GameObject complete = Obj("LevelComplete", canvas, false);
        // HealthBar's fail path relies on this order: index 1 is shown and the others are hidden.
        game._UIPanel = new[] { hud, fail, pause, complete };

        Label("TEXT_COINS", hud);
        Label("TEXT_METERS", hud);
        Btn("BTN_PAUSE", hud, () => game.OnClick("BTN_PAUSE"));
        HealthBar health = Add<HealthBar>("HealthBar", hud);
        Add<OnPointerClick>("Throttle", hud);
        foreach (GameObject panel in new[] { fail, complete })
        {
            // The complete panel's names get "_COMPLETE". Its retry button sends
            // "BTN_RETRY_COMPLETE", while share and home send the same name from both panels.
            string end = panel == fail ? "" : "_COMPLETE";
            Add<Image>("TEX_RESULT_BG" + end, panel);
            Label("TEXT_COLLECTED_COINS" + end, panel);
            Label("TEXT_DISTANCE" + end, panel);
            Add<Image>("TEX_BEST_DISTANCE" + end, panel);
            Label("TEXT_BEST_DISTANCE" + end, panel);
            Btn("BTN_SHARE" + end, panel, () => game.OnClick("BTN_SHARE"));
            Btn("BTN_RETRY" + end, panel, () => game.OnClick("BTN_RETRY" + end));
            Btn("BTN_HOME_SYMBOL" + end, panel, () => game.OnClick("BTN_HOME_SYMBOL"));
        }
        Btn("BTN_FACEBOOK_SHARE", complete, () => game.OnClick("BTN_FACEBOOK_SHARE"));
        PausePage pausePage = pause.AddComponent<PausePage>();
        foreach (string name in new[] { "BTN_RESUME", "BTN_RESTART", "BTN_HOME" })
        {
            // The pause buttons go straight to PausePage.OnClickComplete with no delay.
            Btn(name, pause, () => pausePage.OnClickComplete(name));
        }
        // This object is made before the Mission label that is also named Target, so name lookups
        // find this one first.
        Btn("BTN_SHOW_MISSION", Obj("Target", canvas), () => game.OnClick("BTN_SHOW_MISSION"));
        Label("Target", Obj("Mission", canvas));

        RateUsHandler rate = Add<RateUsHandler>("RateUs", canvas);
        rate.RatePopup = Obj("RatePopup", rate.gameObject, false);
        // Application.OpenURL here only prints the address.
        rate.storeURL = "market://details";
        Btn("BTN_RATE", rate.RatePopup, rate.OnClickRate);
        Btn("BTN_LATER", rate.RatePopup, rate.OnClickLater);
        ShareUsHandler share = Add<ShareUsHandler>("ShareUs", canvas);
        share.SharePopup = Obj("SharePopup", share.gameObject, false);
        Btn("BTN_SHARE_NOW", share.SharePopup, share.OnClickShare);
        Btn("BTN_CLOSE_SHARE", share.SharePopup, share.OnClickClose);

        JetSkiHandler jetSki = Add<JetSkiHandler>("JetSki");
        GameObject jet = jetSki.gameObject;
        // The collider gives the jet ski the contact events that JetSkiHandler counts.
        jet.AddComponent<Collider>();
        // All ten models start hidden. JetSkiHandler.Start shows only the one at GameManager's
        // JetSkyNumber.
        jetSki.JetSkiModels = Enumerable.Range(0, 10).Select(i => Obj("Model" + i, jet, false)).ToArray();
        health.BoatWakeEffect = Obj("BoatWakeEffect", jet);
        health.JetSkiPlayer = jet;
        // The engine sound plays from the start, as the scene's source plays on awake.
        AudioSource engine = jet.AddComponent<AudioSource>();
        // RequestToSoundStop compares the clip name to SOUND_CLIP.ToString(), so this name lets a
        // level fail stop the engine. It reaches this source through JetSkiTransform, which
        // JetSkiHandler.Start sets.
        engine.clip = new AudioClip { name = SOUND_CLIP.SD_ACCL.ToString() };
        engine.Play();
        // Bind runs last so every named object of the scene already exists.
        Bind(game);
    }
}
