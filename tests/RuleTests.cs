/*
 * Covers the refusals and edge cases behind the jobs: short balances, locked items, rewards
 * already claimed, failed or unready ads, pausing in mid-drag, a broken hinge and best scores that
 * are not beaten. Each test sets the boundary state directly on components, PlayerPrefs or the
 * Advertisement stub, then checks that nothing changed or that the fallback happened. Restart
 * reuses the test's prefs file, so values saved before it are read back by the new scene.
 */
using SVGImporter;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void WithTooFewCoinsOrDiamondsNothingIsSpent()
    {
        // Both balances are one short of the 100 price. Neither the coin purchase nor the diamond
        // unlock may spend anything.
        Totals.AllCoins = 99;
        Totals.AllDiamond = 99;
        Click("KnifeBuy", "KnifeBuy");
        Click("DiamondLock", "Unlock");
        Engine.Frame();

        Assert.Equal(99, Totals.AllCoins);
        Assert.False(Get<Selector>("Knife").Unlocked);
        Assert.True(Find("KnifeBuy").activeSelf);
        Assert.True(Find("NotEnoughCoins").activeSelf);
        // The not-enough-coins panel stays up until NECDeactiveta hides it.
        Click("NotEnoughCoins", "NECDeactiveta");
        Assert.False(Find("NotEnoughCoins").activeSelf);

        Assert.Equal(99, Totals.AllDiamond);
        Assert.True(Find("DiamondLock").activeSelf);
        // The diamond refusal shows no panel and only writes this log line.
        Assert.Contains("nincs elég gyémántod", Engine.Output);
    }

    [Fact]
    public void ALockedItemIsNotSelectedWhileBroomAndKezAreFromTheStart()
    {
        // Knife and Sandwich are still locked, so the graphics stay on the default Broom and Kez
        // and nothing is saved as selected.
        Click("MainCamera", "KnifeSelector");
        Click("MainCamera", "SandwichSelector");
        Engine.Frame();
        Assert.Equal("Broom", Get<SVGRenderer>("Item").vectorGraphics.name);
        Assert.Equal("Kez", Get<SVGRenderer>("Hand").vectorGraphics.name);
        Assert.Equal(0, PlayerPrefs.GetInt("KnifeSelected"));

        // The defaults can be selected from the start, and doing so saves their flags.
        Click("MainCamera", "BroomSelector");
        Click("MainCamera", "HandSelector");
        Assert.Equal(1, PlayerPrefs.GetInt("BroomSelected"));
        Assert.Equal(1, PlayerPrefs.GetInt("KezSelected"));
    }

    [Fact]
    public void TheSavedSelectionIsRestoredAtStart()
    {
        var customize = Get<CustomizeManager>("MainCamera");
        customize.WineBottleUnlocked = true;
        customize.ShakeCupUnlocked = true;
        Engine.Frame();
        Click("MainCamera", "WineBottleSelector");
        Click("MainCamera", "ShakeCupSelector");
        // Both selections are saved before the restart. The new scene restores the graphics, hides
        // the bought item's buy button and puts the frame back on the chosen item.
        Restart();

        Assert.Equal("WineBottle", Get<SVGRenderer>("Item").vectorGraphics.name);
        Assert.Equal("ShakeCup", Get<SVGRenderer>("Hand").vectorGraphics.name);
        Assert.False(Find("WineBottleBuy").activeSelf);
        Assert.True(Find("ItemFrame").transform.position == Find("WineBottle").transform.position);
    }

    [Fact]
    public void ASocialRewardIsGivenOnlyOnceAlsoAfterARestart()
    {
        Click("Instagram", "OpenInsta");
        // A second Instagram click adds nothing, so the total stays at 80. The visited flags
        // survive Restart, keeping the badges hidden and blocking a third reward.
        Click("Instagram", "OpenInsta");
        Click("Twitter", "OpenUrl");
        Engine.Frame();
        Assert.Equal(80, Totals.AllCoins);

        Restart();
        Assert.False(Find("InstaBadge").activeSelf);
        Assert.False(Find("TwitterBadge").activeSelf);
        Click("Instagram", "OpenInsta");
        Click("Twitter", "OpenUrl");
        Assert.Equal(80, Totals.AllCoins);
    }

    [Theory]
    [InlineData(ShowResult.Skipped, "Warning: Video was skipped - Do NOT reward the player")]
    [InlineData(ShowResult.Failed, "Error: Video failed to show")]
    public void ASkippedOrFailedRewardedVideoGivesNothing(ShowResult result, string logged)
    {
        // The stubbed ad returns this result. Neither case spawns a coin, and each writes its own
        // log message.
        Advertisement.result = result;
        Click("RewardedButton", "ShowRewardedVideo");
        Frames(240);

        Assert.Equal(0, Totals.AllCoins);
        Assert.Null(Find("Coin(Clone)"));
        Assert.Contains(logged, Engine.Output);
    }

    [Fact]
    public void TheAdCountdownPassingZeroWhileNoAdIsReadyStillLeadsToTheNextAd()
    {
        Advertisement.ready = false;
        // With no ad ready, six counts take the counter past zero without showing an ad. Once an
        // ad becomes ready, the next frame shows it and resets the counter to 5.
        for (int i = 0; i < 6; i++) Click("RewardedButton", "MinusOne");
        Engine.Frame();
        Assert.DoesNotContain("Ad shows video", Engine.Output);

        Advertisement.ready = true;
        Engine.Frame();
        Assert.Contains("Ad shows video", Engine.Output);
        Assert.Equal(5, Get<AdManager>("RewardedButton").NumForNextAd);
    }

    [Fact]
    public void PauseStopsADragUnderWayAndTheItemLeavingTheViewEndsNothing()
    {
        Click("MainCamera", "StartGame");
        Drag(540, 648);
        Click("MainCamera", "PauseGame");
        // After the pause the finger moves further, but the hand keeps the 0.9 it had at pause
        // time.
        Engine.Move(756, 960);
        Engine.Frame();
        Assert.Equal(0.9f, Find("Hand").transform.position.x, 3);

        // A 180-degree tilt during the pause, left for 180 frames, starts no game-over sound and
        // no game-over page.
        Find("Item").transform.Rotate(new Vector3(0, 0, 180));
        Frames(180);
        Assert.DoesNotContain("GameOverSFX(Clone) plays", Engine.Output);
        Assert.False(Run.GameOver);
        Assert.False(Find("GameOverPage").activeSelf);
    }

    [Fact]
    public void ABrokenHingeMakesTheHandFallAndStopsItsDrag()
    {
        Drag(540, 648);
        // Losing the hinge ends the hand's play within 3 frames: it stops dragging, turns dynamic
        // and shows the hit screen.
        Object.Destroy(Get<HingeJoint2D>("Item"));
        Frames(3);
        Assert.True(Get<HandController>("Hand").Gameover);
        Assert.False(Get<HandController>("Hand").dragging);
        Assert.Equal(RigidbodyType2D.Dynamic, Get<Rigidbody2D>("Hand").bodyType);
        Assert.True(Find("HitScreen").activeSelf);

        // Later finger moves leave the hand's x at 0.9, while gravity carries it below y = -2
        // within 30 frames.
        Engine.Move(756, 960);
        Frames(30);
        Assert.Equal(0.9f, Find("Hand").transform.position.x, 3);
        Assert.True(Find("Hand").transform.position.y < -2);
    }

    [Fact]
    public void BestScoreAndBestStageAreSavedOnlyWhenPassed()
    {
        // The saved bests of 50 and 5 are higher than a 15-second run reaches, so neither is
        // overwritten and NewHS stays hidden.
        PlayerPrefs.SetInt("BestScore", 50);
        PlayerPrefs.SetInt("BestStage", 5);
        Restart();
        Click("MainCamera", "StartGame");
        Frames(15 * 60 + 2);

        Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("BestStage"));
        Assert.False(Find("NewHS").activeSelf);
        Assert.Equal("Stage 5", Label("BestStageText"));
    }
}
