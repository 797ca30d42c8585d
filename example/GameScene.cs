// Builds the game's one scene as the Unity scene holds it: the objects, with the names, tags and
// inspector values that the scripts look up, and the prefabs they clone. Blank SVGAssets stand in
// for the art. Tests build their scene through it too.
using System.Collections.Generic;
using System.Linq;
using SVGImporter;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Filled by Prefab and read by name here and by the host's spawn command. Prefab assigns
    /// through the indexer, so when Build runs again on a reset the entries are overwritten; Add
    /// would throw on the repeated keys.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Kept static so that Button can hand it to every CoinUnlock. It is placed before the shop
    /// buttons are built, because they read it.
    /// </summary>
    static GameObject notEnoughCoins;

    public static void Build()
    {
        // Made first because the Coin and Diamond prefabs keep a reference to it. Instantiate
        // remaps only a prefab's own parts, so their clones still point at this effect prefab.
        var coinEffect = Prefab("CoinEffect");
        var star = Prefab("Star");
        Prefab("UnlockEffect");
        Prefab("ItemBuy");
        // The stub's Instantiate plays every AudioSource whose playOnAwake is on, which is the
        // default, so a clone of either sound prefab logs that it plays as soon as it is made.
        Prefab("ItemSelectSFX").AddComponent<AudioSource>();
        Prefab("GameOverSFX").AddComponent<AudioSource>();
        Prefab("Coin").AddComponent<Coin>().CoinEffect = coinEffect;
        Prefab("Diamond").AddComponent<Diamond>().CoinEffect = coinEffect;

        // Camera.main finds the camera by this tag, and Engine.Frame tests visibility against it.
        // With orthographicSize 8 and the default 1080 by 1920 screen (aspect 0.5625), the view
        // reaches 8 units above and below the camera and 4.5 units to each side.
        var camera = Place("MainCamera", 0, 0, "MainCamera");
        camera.AddComponent<Camera>().orthographicSize = 8;
        var cameraShake = Place("CameraShake", 0, 0).AddComponent<Animator>();
        var allDiamond = Place("AllDiamond", 3.5f, 7);
        Place("AllCoin", -3.5f, 7);
        // These pages start inactive, so Frame runs none of their behaviours and GameObject.Find
        // skips them until a script calls SetActive(true), as GameOverFunction does for
        // GameOverPage.
        var hitScreen = Place("HitScreen", 0, 0);
        hitScreen.SetActive(false);
        var newHS = Place("NewHS", 0, 3);
        newHS.SetActive(false);
        var gameOverPage = Place("GameOverPage", 0, 0);
        gameOverPage.SetActive(false);

        // The managers share the camera object, and fields such as CoinManager and GamePlayManager
        // hold that object itself, so the scripts reach each other through GetComponent on it.
        var coinManager = camera.AddComponent<CoinManager>();
        coinManager.BestScoreText = Label("BestScoreText");
        coinManager.MainMenuBestScoreText = Label("MainMenuBestScoreText");
        coinManager.BestStageText = Label("BestStageText");
        coinManager.CurrentCoinText = Label("CurrentCoinText");
        coinManager.CurrentDiamondText = Label("CurrentDiamondText");
        coinManager.GameOverCurrentCoinText = Label("GameOverCurrentCoinText");
        coinManager.GamePlayManager = camera;
        coinManager.NewHS = newHS;
        var gamePlayManager = camera.AddComponent<GamePlayManager>();
        gamePlayManager.CoinManager = camera;
        gamePlayManager.GameOverPage = gameOverPage;
        camera.AddComponent<PageManager>();
        var customizeManager = camera.AddComponent<CustomizeManager>();
        camera.AddComponent<cameraZoomController>().adaptPosition = 1;

        var coins = Label("Coins");
        coins.gameObject.AddComponent<CoinsScript>().AllCoinsText = coins;
        var diamonds = Label("Diamonds");
        diamonds.gameObject.AddComponent<DiamondsScript>().AllDiamondText = diamonds;
        var mainMenu = Place("MainMenuTotals", 0, 0).AddComponent<MainMenuAllCoins>();
        mainMenu.AllCoinsText = Label("MainMenuCoinsText");
        mainMenu.AllDiamondText = Label("MainMenuDiamondsText");

        var adManager = Place("RewardedButton", 0, -6).AddComponent<AdManager>();
        adManager.CoinManager = camera;
        adManager.GamePlayManager = camera;
        adManager.CoinOBJ = Prefabs["Coin"];

        var hand = Place("Hand", 0, -1, "Hand");
        hand.AddComponent<HandController>();
        // Kinematic, so Engine.MoveBody never moves it. It is also the body that the item's hinge
        // hangs from.
        var handBody = hand.AddComponent<Rigidbody2D>();
        handBody.bodyType = RigidbodyType2D.Kinematic;
        // The two arrays list the same names, in the same order, as the item and hand buttons
        // built below.
        var items = new[] { "Broom", "BaseballBat", "Knife", "WineBottle", "TennisRacket" }.Select(Art).ToArray();
        var hands = new[] { "Kez", "Sandwich", "ShakeCup" }.Select(Art).ToArray();
        hand.AddComponent<SVGRenderer>().vectorGraphics = hands[0];

        // The item is a dynamic body hinged to the hand, which sits 2 units above it. In its first
        // frame MoveBody records the offset (0, -2) and then keeps the item at the hand plus that
        // offset. Once the hinge is gone, the item gains about 0.16 units per second of downward
        // speed each frame. When it is more than 8 units below the camera, Frame sends it
        // OnBecameInvisible.
        var item = Place("Item", 0, -3, "Player");
        var watcher = item.AddComponent<ItemBecameInvisible>();
        watcher.StarPrefab = star;
        watcher.HitScreen = hitScreen;
        watcher.GameOverSFX = Prefabs["GameOverSFX"];
        watcher.DiamondTarget = allDiamond.transform;
        watcher.CameraShake = cameraShake;
        item.AddComponent<Rigidbody2D>();
        item.AddComponent<HingeJoint2D>().connectedBody = handBody;
        item.AddComponent<SVGCollider2D>();
        item.AddComponent<SVGRenderer>().vectorGraphics = items[0];

        Place("CustomizePage", 0, 0);
        var itemFrame = Place("ItemFrame", -4, -5);
        var handFrame = Place("HandFrame", -2, -7);
        notEnoughCoins = Place("NotEnoughCoins", 0, 0);
        notEnoughCoins.AddComponent<DeactivateObject>();
        notEnoughCoins.SetActive(false);
        customizeManager.ItemArray = items;
        customizeManager.HandArray = hands;
        customizeManager.ItemSelectSFX = Prefabs["ItemSelectSFX"];
        // Broom and Kez are the free choices; their buttons below are built with sold false and
        // get no buy button.
        customizeManager.BroomUnlocked = true;
        customizeManager.KezUnlocked = true;
        customizeManager.Broom = Button("Broom", -4, -5, itemFrame, false);
        customizeManager.BaseballBat = Button("BaseballBat", -2, -5, itemFrame, true);
        customizeManager.Knife = Button("Knife", 0, -5, itemFrame, true);
        customizeManager.WineBottle = Button("WineBottle", 2, -5, itemFrame, true);
        customizeManager.TennisRacket = Button("TennisRacket", 4, -5, itemFrame, true);
        customizeManager.Kez = Button("Kez", -2, -7, handFrame, false);
        customizeManager.Sandwich = Button("Sandwich", 0, -7, handFrame, true);
        customizeManager.ShakeCup = Button("ShakeCup", 2, -7, handFrame, true);
        var diamondLock = Place("DiamondLock", 0, -8);
        diamondLock.AddComponent<DiamondUnlock>();
        diamondLock.AddComponent<AudioSource>();

        var instagram = Place("Instagram", -3, -8);
        var insta = instagram.AddComponent<InstaOpen>();
        insta.BG = Place("InstaBadge", -3, -8);
        insta.CoinManager = camera;
        instagram.AddComponent<AudioSource>();
        var twitterButton = Place("Twitter", 3, -8);
        var twitter = twitterButton.AddComponent<TwitterOpen>();
        twitter.BG = Place("TwitterBadge", 3, -8);
        twitter.CoinManager = camera;
        twitterButton.AddComponent<AudioSource>();
        Place("More", 0, -8).AddComponent<MoreButton>();

        var fade = Place("Fade", 0, 0);
        fade.AddComponent<FadeManager>().animator = fade.AddComponent<Animator>();
        var outline = Place("Outline", 0, 0);
        outline.AddComponent<Outline>().OutlineAnimator = outline.AddComponent<Animator>();
        Place("Title", 0, 0).AddComponent<Title>();
        var starEffect = Place("StarEffect", 0, 5).AddComponent<StarEffect>();
        starEffect.StartPrefab = star;
        starEffect.Positions = new[] { Place("StarAnchor1", -1, 5), Place("StarAnchor2", 1, 5), Place("StarAnchor3", 0, 6) };

        // Engine.Touch passes each object the other's Collider2D, so these pickups carry one and
        // their partner receives a collider rather than null.
        Place("CoinPickup", -2, 4, "Coin").AddComponent<Collider2D>();
        Place("DiamondPickup", 2, 4, "Diamond").AddComponent<Collider2D>();
        // Both boxes start above the view, which reaches y 8, as dynamic bodies. If nothing else
        // moves them, the box at y 10 drops 0.002725·n(n+1)/2 units in n frames. It reaches y 7.98
        // in frame 38 and gets OnBecameVisible then.
        FallingBox("ToolBox1", -2, 10);
        FallingBox("ToolBox2", 2, 14);
        // With a kinematic body, MoveBody leaves the ball where it is placed and still clears any
        // force added to it.
        var ball = Place("TennisBall", -4, 2);
        var tennisBall = ball.AddComponent<TennisBall>();
        tennisBall.R2D = ball.AddComponent<Rigidbody2D>();
        tennisBall.R2D.bodyType = RigidbodyType2D.Kinematic;
        tennisBall.R2D.gravityScale = 0;
        tennisBall.C2D = ball.AddComponent<Collider2D>();
        ball.AddComponent<SVGRenderer>().vectorGraphics = Art("TennisBall");
    }

    /// <summary>
    /// Engine.Prefab keeps the object out of the scene list, so Frame never runs its behaviours;
    /// only its clones join the scene.
    /// </summary>
    static GameObject Prefab(string name) => Prefabs[name] = Engine.Prefab(name);

    static GameObject Place(string name, float x, float y, string tag = "Untagged")
    {
        var placed = new GameObject(name) { tag = tag };
        placed.transform.position = new Vector3(x, y);
        return placed;
    }

    static Text Label(string name) => Place(name, 0, 0).AddComponent<Text>();

    static SVGAsset Art(string name) => new SVGAsset { name = name };

    // A shop button with its Selector and, for an item sold for coins, the buy button over it.
    static GameObject Button(string name, float x, float y, GameObject frame, bool sold)
    {
        var button = Place(name, x, y);
        var selector = button.AddComponent<Selector>();
        selector.SelectionFrame = frame;
        // Selector.Update hides Lock as soon as Unlocked is true, so a bought item loses its buy
        // button.
        selector.Unlocked = !sold;
        if (sold)
        {
            // The buy object is named after the item and placed at the same spot; Knife gets
            // KnifeBuy at (0, -5).
            selector.Lock = Place(name + "Buy", x, y);
            var buy = selector.Lock.AddComponent<CoinUnlock>();
            buy.Selector = button;
            buy.NEC = notEnoughCoins;
            buy.UnlockEffect = Prefabs["UnlockEffect"];
            buy.ItemBuy = Prefabs["ItemBuy"];
            selector.Lock.AddComponent<AudioSource>();
        }
        return button;
    }

    static void FallingBox(string name, float x, float y)
    {
        var box = Place(name, x, y, "Obstacle");
        box.AddComponent<ToolBoxScript>();
        box.AddComponent<Animator>();
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<SVGRenderer>().vectorGraphics = Art("ToolBox");
    }
}
