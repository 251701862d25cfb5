/*
 * Menu tests. Starting from the fresh menu, they send taps, swipes and frame runs through the
 * host, then check object names, TextMesh texts and colours, the registry, player prefs and
 * printed lines. Ad checks count markers such as unity_ad_failed, so each count includes the
 * attempt made by the start-up menu. Tests that set a test flag reload the menu before they act.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void carouselWalksTheVehiclesShowingBrandStatsAndLocks()
    {
        // A fresh start shows the first vehicle and its brand object. Next selects the second
        // vehicle, locked at 8 points, with a title that has no green, the Locked sign, and no way
        // to its missions.
        Assert.Equal("Hyundai Santa Fe", text("Title"));
        Assert.NotNull(shown("Hyundai"));
        run("tap Next", "run 1");
        Assert.Equal("Hummer H2", Registry.getSelectedVehicle());
        Assert.Equal("Points needed: 8", text("Title"));
        Assert.Equal(0, shown("Title").GetComponent<TextMesh>().color.g);
        Assert.NotNull(shown("Locked"));
        Assert.Null(shown("NextToLevels"));
        Assert.NotNull(shown("Hummer"));
        Assert.Null(shown("Hyundai"));
        // The stat bars are scaled on x to the vehicle's engine and controls stats.
        Assert.Equal(Vehicles.instance.getByName("Hummer H2").engine, shown("Engine").transform.localScale.x, 3);
        Assert.Equal(Vehicles.instance.getByName("Hummer H2").controls, shown("Controls").transform.localScale.x, 3);
        // Two steps back from the second vehicle pass the first and wrap to the last; a leftward
        // swipe then wraps forward to the first, which is open.
        run("tap Prev", "tap Prev");
        Assert.Equal("Porche Cayene", Registry.getSelectedVehicle());
        run("swipe Pad -300 0");
        Assert.Equal("Hyundai Santa Fe", text("Title"));
        Assert.Null(shown("Locked"));
        Assert.NotNull(shown("NextToLevels"));
    }

    [Fact]
    public void vehiclesUnlockAtTheirPoints()
    {
        // getUnlockedVehicle returns the vehicle whose points lie above the old total and within
        // the new one: 7 to 8 reaches the second at 8, 8 to 15 reaches none, and 8 to 16 reaches
        // the third.
        Assert.Equal("Hummer H2", Vehicles.instance.getUnlockedVehicle(7, 8).name);
        Assert.Null(Vehicles.instance.getUnlockedVehicle(8, 15));
        Assert.Equal("Honda CRV", Vehicles.instance.getUnlockedVehicle(8, 16).name);
        PlayerModel.instance.setTotalStars(8);
        run("tap Next");
        Assert.Equal("Hummer H2", text("Title"));
        Assert.NotNull(shown("NextToLevels"));
        // unlockAll lets the third vehicle show its name even though 8 points are below its 16.
        GameSettings.unlockAll = true;
        run("tap Next");
        Assert.Equal("Honda CRV", text("Title"));
    }

    [Fact]
    public void pagesOpenAndCloseWithOneAdPerVisit()
    {
        Assert.Equal("0 points", text("TotalStars"));
        // The start-up menu already tried one Unity ad, which failed because Advertisement.IsReady
        // returns false until readyForTest is set.
        Assert.Equal(1, count("unity_ad_failed"));
        run("tap NextToLevels");
        Assert.NotNull(shown("LevelsPage"));
        Assert.Null(shown("CarsPage"));
        Assert.Equal("Hyundai Santa Fe", text("SelectedTitle"));
        run("tap BackToCars", "tap FreeModeStart");
        Assert.NotNull(shown("FreeModePage"));
        run("tap BackToCars", "tap MoreAppsButton");
        Assert.NotNull(shown("MoreAppsPage"));
        run("tap BackToCars");
        Assert.NotNull(shown("CarsPage"));
        // Changing pages within one menu visit adds no attempt; after a mission and a return, the
        // first page change tries again, which makes two.
        Assert.Equal(1, count("unity_ad_failed"));
        run("tap NextToLevels", "tap 0", "run 76", "load menu");
        Assert.NotNull(shown("LevelsPage"));
        run("tap BackToCars", "tap FreeModeStart");
        Assert.Equal(2, count("unity_ad_failed"));
        run("tap BackToCars", "tap Next");
        Assert.Equal("Points needed: 8", text("Title"));
    }

    [Fact]
    public void noAdIsShownOnceAdsAreRemoved()
    {
        // With ads removed, the later visit tries none, so the start-up attempt stays the only
        // one.
        AdsController.isRemoved = true;
        run("load menu", "tap NextToLevels", "tap BackToCars", "tap FreeModeStart");
        Assert.Equal(1, count("unity_ad_failed"));
    }

    [Fact]
    public void missionListShowsLocksAndOpensTheTappedMission()
    {
        run("tap NextToLevels");
        Assert.Equal("Forest Race", text("Title"));
        Assert.NotNull(shown("RaceIcon"));
        // On a fresh start only mission 0 is open; the others show Locked and a lock icon.
        Assert.True(shown("1").GetComponent<MissionObjectScript>().lockIcon.activeSelf);
        Assert.Equal(new[] { "Forest Race", "Locked", "Locked", "Locked", "Locked", "Locked" }, Enumerable.Range(0, 6).Select(i => shown(i.ToString()).GetComponentsInChildren<TextMesh>()[0].text));
        // Tapping a locked mission plays the fail sound and opens no loading page.
        run("tap 1", "run 1");
        Assert.Contains("Sound: buttonClickFail", said);
        Assert.Null(shown("LoadingPage"));
        run("tap 0", "run 1");
        // The loading page shows the mode title and the mission description; the scene is still
        // the menu after 70 frames and is the mission's after 5 more.
        Assert.Equal("RACING", text("LoadingTitle"));
        Assert.Equal(Levels.instance.getByIndex(0).description, text("LoadingDescription"));
        run("run 70");
        Assert.Equal("menu", Engine.sceneName);
        run("run 5");
        Assert.Equal("forest", Engine.sceneName);
    }

    [Fact]
    public void missionUnlocksWhenThePreviousHasAStarAndShowsItsStars()
    {
        // Two stars on mission 0 open mission 1, which shows its name and the offroad icon, while
        // mission 2 stays locked.
        PlayerModel.instance.setLevelStars("Hyundai Santa Fe", 0, 2);
        run("tap NextToLevels");
        var first = shown("0").GetComponent<MissionObjectScript>();
        Assert.Equal(2, first.stars.Count(s => s.activeSelf));
        Assert.Equal("Winter Trail", shown("1").GetComponentsInChildren<TextMesh>()[0].text);
        Assert.True(shown("1").GetComponent<MissionObjectScript>().offroadIcon.activeSelf);
        Assert.Equal("Locked", shown("2").GetComponentsInChildren<TextMesh>()[0].text);
        run("tap 2", "run 1");
        Assert.Null(shown("LoadingPage"));
        run("tap 1", "run 80");
        Assert.Equal("winter", Engine.sceneName);
    }

    [Fact]
    public void draggingScrollsTheMissionListWithinItsLimits()
    {
        // A short drag moves the list and its drift dies out within 200 frames; huge drags stop y
        // at 13.5 and at 3.
        run("tap NextToLevels", "swipe Missions 0 40", "run 10");
        float y = shown("Missions").transform.position.y;
        Assert.InRange(y, 3.01f, 13.5f);
        run("run 200");
        Assert.Equal(0, MenuInputManager.scrollerVector.y, 2);
        run("swipe Missions 0 100000", "run 50");
        Assert.Equal(13.5f, shown("Missions").transform.position.y);
        run("swipe Missions 0 -100000", "run 50");
        Assert.Equal(3f, shown("Missions").transform.position.y);
    }

    [Fact]
    public void freeWorldAndFreestyleOpenLevelSixInTheirScene()
    {
        // The tapped free-world scene loads level id 6 in free mode, and the freestyle button
        // opens its own scene.
        run("tap FreeModeStart", "tap mountains", "run 80");
        Assert.Equal("mountains", Engine.sceneName);
        Assert.Equal(6, GameManager.instance.getCurrentLevel().id);
        Assert.IsType<FreeType>(GameManager.gameTypeHandler);
        run("load menu", "tap FreeModeStart", "tap FreestyleModeStart", "run 80");
        Assert.Equal("freestyle", Engine.sceneName);
    }

    [Fact]
    public void moreAppsButtonsOpenTheirStorePages()
    {
        run("tap MoreAppsButton");
        foreach (var app in new[] { "MissionSniper", "GunCamera3D", "Offroad", "SniperCamera3D", "Moto", "Flight", "CitySniper", "Hunt", "Tank", "Truck" })
        {
            run("tap MoreAppsMenu_" + app);
        }
        // Distinct printed store URLs show that each of the ten buttons opens a different listing.
        var urls = said.Split('\n').Where(l => l.StartsWith("OpenURL market://details?id=")).Distinct();
        Assert.Equal(10, urls.Count());
        Assert.Contains("OpenURL market://details?id=com.talvarel.offroad", said);
    }

    [Fact]
    public void removeAdsFailsUnpaidAndAdsStay()
    {
        // Without payment the purchase fails, and the ads and the button both stay.
        run("tap RemoveAdsButton");
        Assert.Contains("Dialog: Purchase Failed", said);
        Assert.False(AdsController.isRemoved);
        Assert.NotNull(shown("RemoveAdsButton"));
    }

    [Fact]
    public void paidRemoveAdsRemovesThemForGood()
    {
        // With payment the dialog confirms, the button is replaced by the AdsRemoved sign, and the
        // purchase is saved in player prefs.
        UnityPurchasing.paysForTest = true;
        run("load menu", "tap RemoveAdsButton");
        Assert.Contains("Dialog: Purchase Completed", said);
        Assert.True(AdsController.isRemoved);
        Assert.Null(shown("RemoveAdsButton"));
        Assert.NotNull(shown("AdsRemoved"));
        Assert.Equal(1, PlayerPrefs.GetInt("ads_remove_purchase"));
    }

    [Fact]
    public void interstitialPausesTimeWhileOpenAndUnityAdsComeFirst()
    {
        // The handler records timeScale when an interstitial opens, which is 0, and the scale is
        // back to 1 once it closes.
        Assert.Contains("google_ad_loaded", said);
        float pausedScale = -1;
        GoogleMobileAd.OnInterstitialOpened += () => pausedScale = Time.timeScale;
        run("load menu");
        Assert.Equal(0, pausedScale);
        Assert.Equal(1, Time.timeScale);
        // With a Unity ad ready it is shown once; the counts cover the start-up menu and both
        // reloads.
        Advertisement.readyForTest = true;
        run("load menu");
        Assert.Contains("Unity ad shown", said);
        Assert.Equal(1, count("unity_ad_shown"));
        Assert.Equal(3, count("Google interstitial shown"));
    }

    [Fact]
    public void menuAnimationsMoveScaleAndColourTheirObjects()
    {
        // After 20 frames the wheel and showcase have turned and the pulse and marker have grown;
        // on the mission page, the background's red and width shrink.
        var wheel = shown("Wheel").transform.rotation.eulerAngles.z;
        var showcase = shown("Showcase").transform.rotation.eulerAngles.y;
        run("run 20");
        Assert.NotEqual(wheel, shown("Wheel").transform.rotation.eulerAngles.z);
        Assert.NotEqual(showcase, shown("Showcase").transform.rotation.eulerAngles.y);
        Assert.True(shown("Pulse").transform.localScale.x > 1);
        Assert.True(shown("Marker").transform.localScale.x > 1);
        run("tap NextToLevels", "run 1");
        var background = shown("Background");
        var red = background.GetComponent<MeshRenderer>().material.color.r;
        var width = background.transform.localScale.x;
        run("run 20");
        Assert.True(background.GetComponent<MeshRenderer>().material.color.r < red);
        Assert.True(background.transform.localScale.x < width);
    }
}
