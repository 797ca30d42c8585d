/*
 * Drives the game through GameTest's helpers and checks what each player-facing job leaves behind:
 * totals on CoinManager, run state on GamePlayManager, saved PlayerPrefs keys, label texts, active
 * objects and lines in Engine.Output. Every test starts from a freshly built scene after one
 * frame. The tests then advance time with Frames, where 60 frames stand for one second, and act
 * through SendMessage clicks, simulated drags or Engine.Touch contacts. Several assertions read
 * back values that other tests only set, so a changed key name or label format shows up here.
 */
using System.Linq;
using SVGImporter;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One short test for each thing the game does.
public class JobTests : GameTest
{
    [Fact]
    public void PlayCountsAPointASecondMovesStagesAndSavesTheBest()
    {
        Click("MainCamera", "StartGame");
        // The extra 2 frames cover the boxes that drop below the screen: 15 one-second points plus
        // 2 box points give the 17 checked below. A score of 17 also moves the run to stage 2.
        Frames(15 * 60 + 2);

        // 15 seconds, and the two falling boxes that dropped below the screen.
        Assert.Equal(17, Totals.CurrentCoin);
        Assert.Equal(2, Run.Stage);
        Assert.Equal(2, PlayerPrefs.GetInt("BestStage"));
        Assert.Equal(17, PlayerPrefs.GetInt("BestScore"));
        Assert.True(Find("NewHS").activeSelf);
        Assert.Equal("17", Label("CurrentCoinText"));
        Assert.Equal("Stage 2", Label("BestStageText"));
        Assert.Equal("Score 17", Label("MainMenuBestScoreText"));
    }

    [Fact]
    public void DraggingMovesTheHandAndItsItemByTheFingersOffset()
    {
        // The finger moves 108 pixels to the right, and the hand and the item it holds follow by
        // 0.9 units.
        Drag(540, 648);
        Assert.Equal(0.9f, Find("Hand").transform.position.x, 3);
        Assert.Equal(0.9f, Find("Item").transform.position.x, 3);

        // Once the finger is released, a later move must not drag the hand, so its x stays at 0.9.
        Engine.Release();
        Engine.Frame();
        Engine.Move(756, 960);
        Engine.Frame();
        Assert.Equal(0.9f, Find("Hand").transform.position.x, 3);
    }

    [Fact]
    public void PauseStopsDraggingAndHidesBoxesUntilResumed()
    {
        // Pausing must both block new drags and hide the falling boxes. Resuming brings dragging
        // back, and the same 108-pixel drag again gives 0.9.
        Click("MainCamera", "PauseGame");
        Drag(540, 648);
        Assert.Equal(0f, Find("Hand").transform.position.x, 3);
        Assert.False(Find("ToolBox1").activeSelf);

        Click("MainCamera", "ResumeGame");
        Drag(540, 648);
        Assert.Equal(0.9f, Find("Hand").transform.position.x, 3);
    }

    [Fact]
    public void ATiltedItemFallsOutOfViewAndEndsTheRunASecondLater()
    {
        Click("MainCamera", "StartGame");
        Frames(60);
        // Tilting the item by 90 degrees is enough to count as a fall. On the next frame the hinge
        // is released, gravity rises to 8 and the hit screen shows.
        Find("Item").transform.Rotate(new Vector3(0, 0, -90));
        Engine.Frame();
        Assert.False(Get<HingeJoint2D>("Item").enabled);
        Assert.Equal(8, Get<Rigidbody2D>("Item").gravityScale);
        Assert.True(Find("HitScreen").activeSelf);

        // After 40 frames the game-over sound and camera shake have started, but GameOver is still
        // false. It turns true only after 60 more frames, about one second later.
        Frames(40);
        Assert.Contains("GameOverSFX(Clone) plays", Engine.Output);
        Assert.True(Get<Animator>("CameraShake").GetBool("ShakeCam"));
        Assert.False(Run.GameOver);
        Frames(60);
        Assert.True(Run.GameOver);
        Assert.False(Run.GameStarted);
        Assert.True(Find("GameOverPage").activeSelf);
        // The score is captured at game over and must not change over the next 120 frames. This
        // shows the per-second scoring stopped with the run.
        var finalScore = Label("GameOverCurrentCoinText");
        Frames(120);
        Assert.Equal(finalScore, Label("GameOverCurrentCoinText"));
        Assert.Equal(finalScore, Label("CurrentCoinText"));
    }

    [Fact]
    public void PickUpsAddACoinOrADiamondAndLeaveAStar()
    {
        var item = Find("Item").transform;
        var target = Find("AllDiamond").transform.position;
        // This is the item's starting distance to the diamond counter. The last assertion checks
        // that the diamond pickup pulled the item 5 units closer.
        float distance = (target - item.position).magnitude;

        // The contacts are fed directly, without moving anything. Each pickup adds one to its
        // total, deactivates itself and leaves one Star clone, so two stars are expected.
        Engine.Touch(Find("Item"), Find("CoinPickup"));
        Engine.Touch(Find("Item"), Find("DiamondPickup"));

        Assert.Equal(1, Totals.AllCoins);
        Assert.Equal(1, Totals.AllDiamond);
        Assert.False(Find("CoinPickup").activeSelf);
        Assert.False(Find("DiamondPickup").activeSelf);
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Star(Clone)"));
        Assert.Equal(distance - 5, (target - item.position).magnitude, 3);
    }

    [Fact]
    public void SpawnedCoinsAndDiamondsFlyToTheirCounters()
    {
        Object.Instantiate(GameScene.Prefabs["Coin"], new Vector3(0, 0), Quaternion.identity);
        Object.Instantiate(GameScene.Prefabs["Diamond"], new Vector3(0, 0), Quaternion.identity);
        // At 30 frames the coin is still in flight and nothing is counted yet. By 100 frames both
        // clones have reached their counters, added 1 each and been removed.
        Frames(30);
        Assert.Equal(0, Totals.AllCoins);
        Frames(70);

        Assert.Equal(1, Totals.AllCoins);
        Assert.Equal(1, Totals.AllDiamond);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Coin(Clone)" || o.name == "Diamond(Clone)");
    }

    [Fact]
    public void AFallingBoxScoresOnceBelowTheScreenAndHidesAfterGameOver()
    {
        // The animator is taken first because Find returns null once the box is destroyed.
        var animator = Get<Animator>("ToolBox1");
        Frames(120);

        // In 120 frames the box falls below the screen, scores exactly 1 and is destroyed. Its
        // animator has by then received SetToolBoxVisible.
        Assert.Null(Find("ToolBox1"));
        Assert.Equal(1, Totals.CurrentCoin);
        Assert.Contains("SetToolBoxVisible", animator.triggers);

        Run.GameOverFunction();
        Engine.Frame();
        // After GameOverFunction, the box still on screen is hidden on the next frame.
        Assert.False(Find("ToolBox2").activeSelf);
    }

    [Fact]
    public void ATennisBallTurnsDynamicFallsWhenItHitsAndIsRemovedAfterLeavingTheView()
    {
        var ball = Get<TennisBall>("TennisBall");
        // The ball stays kinematic through frame 58 and has turned dynamic by frame 88, while
        // still right of x = -4.
        Frames(58);
        Assert.Equal(RigidbodyType2D.Kinematic, ball.R2D.bodyType);
        Frames(30);
        Assert.Equal(RigidbodyType2D.Dynamic, ball.R2D.bodyType);
        Assert.True(ball.transform.position.x > -4);

        // A hit turns off the ball's collider and gives it gravity 1, so it drops. It still exists
        // 120 frames later and is gone 240 frames after the hit.
        Engine.Touch(Find("TennisBall"), Find("Item"));
        Assert.False(ball.C2D.enabled);
        Assert.Equal(1, ball.R2D.gravityScale);
        Frames(120);
        Assert.NotNull(Find("TennisBall"));
        Frames(120);
        Assert.Null(Find("TennisBall"));
    }

    [Theory]
    [InlineData("BaseballBat")]
    [InlineData("Knife")]
    [InlineData("WineBottle")]
    [InlineData("TennisRacket")]
    [InlineData("Sandwich")]
    [InlineData("ShakeCup")]
    public void ABuyButtonSpends100CoinsAndUnlocksItsItemForGood(string item)
    {
        // 130 coins leave 30 after the purchase, which shows exactly 100 were spent. The buy
        // button's object and message share the name item + "Buy".
        Totals.AllCoins = 130;
        Click(item + "Buy", item + "Buy");
        Engine.Frame();

        Assert.Equal(30, Totals.AllCoins);
        Assert.Equal(1, PlayerPrefs.GetInt(item + "Unlocked"));
        Assert.True(Get<Selector>(item).Unlocked);
        Assert.False(Find(item + "Buy").activeSelf);
        Assert.NotNull(Find("ItemBuy(Clone)"));
        // The unlock effect is parented to the bought item's selector object.
        Assert.Same(Find(item).transform, Find("UnlockEffect(Clone)").transform.parent);
    }

    [Fact]
    public void DiamondUnlockSpends100DiamondsAndHidesItsLock()
    {
        // Exactly 100 diamonds are spent down to 0.
        Totals.AllDiamond = 100;
        Click("DiamondLock", "Unlock");

        Assert.Equal(0, Totals.AllDiamond);
        Assert.False(Find("DiamondLock").activeSelf);
    }

    [Fact]
    public void SelectingAnUnlockedItemAndHandChangesTheirGraphicsSavesAndMovesTheFrames()
    {
        var customize = Get<CustomizeManager>("MainCamera");
        // The items are unlocked directly on CustomizeManager instead of being bought. A frame
        // passes before the selectors are clicked.
        customize.KnifeUnlocked = true;
        customize.SandwichUnlocked = true;
        Engine.Frame();
        Click("MainCamera", "KnifeSelector");
        Click("MainCamera", "SandwichSelector");
        Engine.Frame();

        Assert.Equal("Knife", Get<SVGRenderer>("Item").vectorGraphics.name);
        Assert.Equal("Sandwich", Get<SVGRenderer>("Hand").vectorGraphics.name);
        Assert.Equal(1, PlayerPrefs.GetInt("KnifeSelected"));
        Assert.Equal(1, PlayerPrefs.GetInt("SandwichSelected"));
        // Each frame moves onto the chosen selector's position.
        Assert.True(Find("ItemFrame").transform.position == Find("Knife").transform.position);
        Assert.True(Find("HandFrame").transform.position == Find("Sandwich").transform.position);
    }

    [Fact]
    public void LabelsFollowTheLiveTotalsAndTheMainMenuShowsTheSavedOnes()
    {
        PlayerPrefs.SetInt("AllCoins", 7);
        PlayerPrefs.SetInt("AllDiamond", 3);
        // Restart loads the saved 7 and 3. The live totals are then changed to 9 and 4 without
        // saving, so the in-game labels show 9 and 4 while the main menu still shows 7 and 3.
        Restart();
        Totals.AllCoins = 9;
        Totals.AllDiamond = 4;
        Engine.Frame();

        Assert.Equal("9", Label("Coins"));
        Assert.Equal("4", Label("Diamonds"));
        Assert.Equal("7", Label("MainMenuCoinsText"));
        Assert.Equal("3", Label("MainMenuDiamondsText"));
    }

    [Fact]
    public void SocialButtonsOpenTheirPagesAndGive40CoinsEach()
    {
        Click("Instagram", "OpenInsta");
        Click("Twitter", "OpenUrl");
        Click("More", "OpenUrl");

        // Instagram and Twitter give 40 each, which makes 80. More opens a page but gives no
        // coins, so three URLs are opened for two rewards.
        Assert.Equal(80, Totals.AllCoins);
        Assert.False(Find("InstaBadge").activeSelf);
        Assert.False(Find("TwitterBadge").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("InstaVisited"));
        Assert.Equal(1, PlayerPrefs.GetInt("TwitterVisited"));
        Assert.Equal(3, Engine.Output.Count(line => line.StartsWith("Opens https://")));
    }

    [Fact]
    public void EveryFifthMinusOneShowsAnAdAndAFinishedRewardedVideoSends20Coins()
    {
        // Four counts leave NumForNextAd at 1 with no ad shown. The fifth count shows an ad and
        // resets the counter to 5.
        for (int i = 0; i < 4; i++) Click("RewardedButton", "MinusOne");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("NumForNextAd"));
        Assert.DoesNotContain("Ad shows video", Engine.Output);
        Click("RewardedButton", "MinusOne");
        Engine.Frame();
        Assert.Contains("Ad shows video", Engine.Output);
        Assert.Equal(5, Get<AdManager>("RewardedButton").NumForNextAd);

        Click("RewardedButton", "ShowRewardedVideo");
        // A finished video spawns a Coin at the button, which flies to the counter. After 240
        // frames the total is 20.
        Assert.True(Find("Coin(Clone)").transform.position == Find("RewardedButton").transform.position);
        Frames(240);
        Assert.Equal(20, Totals.AllCoins);
    }

    [Fact]
    public void TheCameraKeepsItsWidthAndTheTitleSitsAboveTheCentre()
    {
        var camera = Get<Camera>("MainCamera");
        Assert.Equal(1.667f, Find("Title").transform.position.y, 3);

        // At 1080 by 2400 the aspect is 0.45. Keeping a half-width of 4.5 units gives an
        // orthographicSize of 4.5 / 0.45 = 10.
        Engine.SetScreen(1080, 2400);
        Engine.Frame();
        Assert.Equal(4.5f, camera.orthographicSize * camera.aspect, 3);
        Assert.Equal(10f, camera.orthographicSize, 3);
    }

    [Fact]
    public void EffectsSetTheirTriggersAndTheStarEffectSpinsAndSpawns()
    {
        Click("Fade", "FadeOut");
        Click("Fade", "FadeIn");
        Click("Outline", "OutlineAnim");
        Click("Outline", "IdeAnim");
        Frames(59);

        // FadeOut and FadeIn set their triggers in call order. Of the two Outline calls, only
        // IdeAnim leaves a trigger, SetIdleAnim.
        Assert.Equal(new[] { "FadeOut", "FadeIn" }, Get<Animator>("Fade").triggers);
        Assert.Equal(new[] { "SetIdleAnim" }, Get<Animator>("Outline").triggers);
        // In 59 frames the star effect has turned 30 degrees and spawned 9 stars. Each star sits
        // on one of its Positions anchors.
        Assert.Equal(30f, Find("StarEffect").transform.rotation.eulerAngles.z, 2);
        var anchors = Get<StarEffect>("StarEffect").Positions.Select(p => p.transform.position).ToList();
        var stars = Engine.Objects.Where(o => o.name == "Star(Clone)").ToList();
        Assert.Equal(9, stars.Count);
        Assert.All(stars, star => Assert.Contains(star.transform.position, anchors));
    }

    [Fact]
    public void DeleteAllErasesSavedProgressWhenTheSceneStarts()
    {
        Totals.AllCoins = 50;
        Click("Instagram", "OpenInsta");
        Engine.Frame();
        // The deleteAll component is added before the scene is built. It erases the coins and the
        // Instagram flag saved so far, so the badge shows again.
        Restart(withDeleteAll: true);

        Assert.Equal(0, Totals.AllCoins);
        Assert.Equal(0, PlayerPrefs.GetInt("InstaVisited"));
        Assert.True(Find("InstaBadge").activeSelf);
    }
}
