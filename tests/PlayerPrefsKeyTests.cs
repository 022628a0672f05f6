/*
 * Checks the PlayerPrefsKey helpers for saved game data: coins and the HUD label, pet stats and
 * their change callback, profile values, rest time since exit, farm plots, the food store, the pet
 * type taken from the product name, ad pacing, holiday flags, and the two checks for a pointer
 * over UI. Each test expects defaults at its start, such as 200 coins and a happy value of 65, and
 * reads results back through the matching getters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PlayerPrefsKeyTests : SceneTest
{
    [Fact]
    public void CoinsStartAt200FloorAtZeroAndShowOnTheHud()
    {
        // Coins default to 200, so taking 50 leaves 150.
        PlayerPrefsKey.AddGameCoins(-50);
        Assert.Equal(150, PlayerPrefsKey.GetGameCoins());

        GameObject hud = new GameObject("HUD");
        UILabel label = hud.AddComponent<UILabel>();
        hud.AddComponent<UIHUD>().CoinLabel = label;
        // UIHUD's Awake ran as the component was added, before CoinLabel was set. The label text
        // comes from Start, which runs in this frame.
        Time.RunFrame(0.1f);
        Assert.Equal("150", label.text);

        PlayerPrefsKey.AddGameCoins(25);
        // No frame runs, so adding coins refreshes the label by itself. Later, 175 minus 1000 is
        // floored at 0.
        Assert.Equal("175", label.text);
        PlayerPrefsKey.AddGameCoins(-1000);
        Assert.Equal(0, PlayerPrefsKey.GetGameCoins());
        Assert.Equal("0", label.text);
    }

    [Fact]
    public void PetStatsKeepDefaultsAndRaiseTheirStateChange()
    {
        // The defaults are happy 65, clean 30, sleep 55, hunger 30 and intelligence 55.
        Assert.Equal(new float[] { 65f, 30f, 55f, 30f, 55f }, new float[] { PlayerPrefsKey.GetStateHappyData(), PlayerPrefsKey.GetStateCleanData(), PlayerPrefsKey.GetStateSleepData(), PlayerPrefsKey.GetStateHungerData(), PlayerPrefsKey.GetStateIntelligenceData() });
        List<int> raised = new List<int>();
        PlayerPrefsKey.PlayerStateChange = raised.Add;

        PlayerPrefsKey.SetStateHappyData(1f);
        PlayerPrefsKey.SetStateCleanData(2f);
        PlayerPrefsKey.SetStateHungerData(3f);
        PlayerPrefsKey.SetStateSleepData(4f);
        PlayerPrefsKey.SetStateIntelligenceData(5f);

        // Happy raises 0, clean raises 1, hunger raises 2 and sleep raises 3, while intelligence
        // raises nothing.
        Assert.Equal(new int[] { 0, 1, 2, 3 }, raised);
        // The getters are read in the order happy, clean, sleep, hunger, intelligence, so sleep's
        // 4 comes before hunger's 3.
        Assert.Equal(new float[] { 1f, 2f, 4f, 3f, 5f }, new float[] { PlayerPrefsKey.GetStateHappyData(), PlayerPrefsKey.GetStateCleanData(), PlayerPrefsKey.GetStateSleepData(), PlayerPrefsKey.GetStateHungerData(), PlayerPrefsKey.GetStateIntelligenceData() });
    }

    [Fact]
    public void ProfileIsSavedWithItsDefaults()
    {
        Assert.True(PlayerPrefsKey.IsFirstInstall);
        Assert.False(PlayerPrefsKey.GetStatePLayerIsSleepData());
        Assert.Equal(1, PlayerPrefsKey.GetGameCurrentLevelData());
        Assert.Equal("Pet", PlayerPrefsKey.GetGamePetNameData());
        Assert.Equal("Cat", PlayerPrefsKey.CurrentPlayerName);
        Assert.False(PlayerPrefsKey.GetGameGuideIsUse());

        PlayerPrefsKey.IsFirstInstall = false;
        PlayerPrefsKey.SetStatePLayerIsSleepData(true);
        PlayerPrefsKey.SetPlayerCurrentDress(3);
        PlayerPrefsKey.SetGameCurrentLevelData(4);
        PlayerPrefsKey.SetGameCurrentExpData(12.5f);
        PlayerPrefsKey.SetGamePetNameData("Tom");
        // Takes no value; it only marks the guide as used.
        PlayerPrefsKey.SetGameGuideIsUse();
        PlayerPrefsKey.CurrentPlayerName = "Dog";

        Assert.False(PlayerPrefsKey.IsFirstInstall);
        Assert.True(PlayerPrefsKey.GetStatePLayerIsSleepData());
        Assert.Equal(3, PlayerPrefsKey.GetPlayerCurrentDress());
        Assert.Equal(4, PlayerPrefsKey.GetGameCurrentLevelData());
        Assert.Equal(12.5f, PlayerPrefsKey.GetGameCurrentExpData());
        Assert.Equal("Tom", PlayerPrefsKey.GetGamePetNameData());
        Assert.True(PlayerPrefsKey.GetGameGuideIsUse());
        Assert.Equal("Dog", PlayerPrefsKey.CurrentPlayerName);
        PlayerPrefsKey.SetStatePLayerIsSleepData(false);
        Assert.False(PlayerPrefsKey.GetStatePLayerIsSleepData());
    }

    [Fact]
    public void RestTimeCountsWholeMinutesSinceTheSavedExit()
    {
        // 3 days, 10 h, 5 min and 20 s give 3*86400 + 10*3600 + 5*60 + 20 = 295520 seconds.
        Assert.Equal(295520, PlayerPrefsKey.timeChangeToSecond(3, 10, 5, 20));
        // With no exit time saved, the rest is 0 minutes.
        Assert.Equal(0, PlayerPrefsKey.getSurplusTimeCount());

        PlayerPrefsKey.SaveExitTime();
        // The saved value starts with the month and a dash, and the seconds of the month follow
        // it.
        Assert.StartsWith(DateTime.Now.Month + "-", PlayerPrefsKey.GetGameExitTimeData());
        Assert.Equal(0, PlayerPrefsKey.getSurplusTimeCount());

        DateTime now = DateTime.Now;
        int secondNow = PlayerPrefsKey.timeChangeToSecond(now.Day, now.Hour, now.Minute, now.Second);
        PlayerPrefsKey.SetGameExitTimeData(now.Month + "-" + (secondNow - 125));
        // An exit 125 s ago in the same month gives 125 / 60, which is 2 whole minutes.
        Assert.Equal(2, PlayerPrefsKey.getSurplusTimeCount());
        PlayerPrefsKey.SetGameExitTimeData(now.Month % 12 + 1 + "-" + secondNow);
        // A saved month other than the current one gives 10000.
        Assert.Equal(10000, PlayerPrefsKey.getSurplusTimeCount());
    }

    [Fact]
    public void FarmKeepsPlotsFieldsExpAndStock()
    {
        Assert.Equal(1, PlayerPrefsKey.GetFameFieldUnLockNum());
        PlayerPrefsKey.SetFameFieldUnLockNum();
        // One field is unlocked by default, and each call unlocks one more.
        Assert.Equal(2, PlayerPrefsKey.GetFameFieldUnLockNum());

        PlayerPrefsKey.SetFameIsUse("Field1", true);
        PlayerPrefsKey.SetFameTagNum("Field1", 4);
        PlayerPrefsKey.SetFameTypeNum("Field1", 7);
        Assert.True(PlayerPrefsKey.GetFameIsUse("Field1"));
        // Flags are kept per field name; Field2 was never set and reads false.
        Assert.False(PlayerPrefsKey.GetFameIsUse("Field2"));
        Assert.Equal(4, PlayerPrefsKey.GetFameTagNum("Field1"));
        Assert.Equal(7, PlayerPrefsKey.GetFameTypeNum("Field1"));
        PlayerPrefsKey.SetFameIsUse("Field1", false);
        Assert.False(PlayerPrefsKey.GetFameIsUse("Field1"));

        Assert.Equal(100f, PlayerPrefsKey.GetFameExpNum());
        PlayerPrefsKey.SetFameExpNum(250f);
        Assert.Equal(250f, PlayerPrefsKey.GetFameExpNum());

        PlayerPrefsKey.SetFameFieldPlantNum(2, 5);
        PlayerPrefsKey.SetFameFieldPlantNum(2, 3);
        // Plant counts add up, so 5 + 3 = 8, and a total below 0 is floored at 0.
        Assert.Equal(8, PlayerPrefsKey.GetFameFieldPlantNum(2));
        PlayerPrefsKey.SetFameFieldPlantNum(2, -20);
        Assert.Equal(0, PlayerPrefsKey.GetFameFieldPlantNum(2));
    }

    [Fact]
    public void FoodStoreAddsCountsAndRemoves()
    {
        PlayerPrefsKey.AddCurrentFood("Apple", 2, 10f);
        PlayerPrefsKey.AddCurrentFood("Milk", 1, 5f);
        PlayerPrefsKey.AddCurrentFood("Apple", 3, 10f);
        PlayerPrefsKey.AddCurrentFood("PineApple", 1, 8f);
        // Entries take the form "name+count+value" in the order they were first added. The second
        // Apple adds its 3 to the first entry, giving 2 + 3 = 5.
        Assert.Equal(new string[] { "Apple+5+10", "Milk+1+5", "PineApple+1+8" }, PlayerPrefsKey.GetCurrentFood());
        Assert.Equal(5, PlayerPrefsKey.GetCurrentFoodNum("Apple"));
        Assert.Equal(0, PlayerPrefsKey.GetCurrentFoodNum("Cake"));

        PlayerPrefsKey.AddCurrentFood("Cake", -1, 1f);
        PlayerPrefsKey.AddCurrentFood("Apple", -5, 10f);
        // Cake was never stored, so -1 creates no entry for it, and Apple brought down to 0 is
        // removed.
        Assert.Equal(new string[] { "Milk+1+5", "PineApple+1+8" }, PlayerPrefsKey.GetCurrentFood());
        PlayerPrefsKey.AddCurrentFood("Apple", 3, 10f);
        // The test expects Apple's 3, not the 1 of PineApple, whose name contains Apple.
        Assert.Equal(3, PlayerPrefsKey.GetCurrentFoodNum("Apple"));

        PlayerPrefsKey.RemoveAllFood();
        Assert.Empty(PlayerPrefsKey.GetCurrentFood());
    }

    [Fact]
    public void PetIdentityComesFromTheProductName()
    {
        Application.productName = "Talking Husky Dog";
        // Husky Dog maps to HuskyDog, and CurrentPlayerType gives the same type.
        Assert.Equal(PlayerAniController.PlayerType.HuskyDog, PlayerPrefsKey.GetPlayerType());
        Assert.Equal(PlayerAniController.PlayerType.HuskyDog, PlayerPrefsKey.CurrentPlayerType);
        Application.productName = "Talking Piggy";
        Assert.Equal(PlayerAniController.PlayerType.Pig, PlayerPrefsKey.GetPlayerType());
        Application.productName = "Another Game";
        // A product name that matches no pet falls back to Puppy.
        Assert.Equal(PlayerAniController.PlayerType.Puppy, PlayerPrefsKey.GetPlayerType());

        // Keywords group the types: PuppyAndChick and Unicorn give Dog, while Tiger and Cat keep
        // their own names.
        Assert.Equal("Dog", PlayerPrefsKey.GetPlayerkeyWords(PlayerAniController.PlayerType.PuppyAndChick));
        Assert.Equal("Tiger", PlayerPrefsKey.GetPlayerkeyWords(PlayerAniController.PlayerType.Tiger));
        Assert.Equal("Cat", PlayerPrefsKey.GetPlayerkeyWords(PlayerAniController.PlayerType.Cat));
        Assert.Equal("Dog", PlayerPrefsKey.GetPlayerkeyWords(PlayerAniController.PlayerType.Unicorn));
    }

    [Fact]
    public void AdsWaitForATriangularNumberOfRoomChanges()
    {
        Assert.True(PlayerPrefsKey.CanShowAds);
        PlayerPrefsKey.changeRoomShowAdsNumber = 1;
        PlayerPrefsKey.changeRoomNumber = 2;
        // With changeRoomShowAdsNumber at 1, a changeRoomNumber of 2 gives false and 3 gives true.
        Assert.False(PlayerPrefsKey.CanShowAds);
        PlayerPrefsKey.changeRoomNumber = 3;
        Assert.True(PlayerPrefsKey.CanShowAds);

        Application.identifier = "com.lily.talking.bird";
        // The bird identifier moves the threshold, so 3 changes are no longer enough and 6 are.
        Assert.False(PlayerPrefsKey.CanShowAds);
        PlayerPrefsKey.changeRoomNumber = 6;
        Assert.True(PlayerPrefsKey.CanShowAds);
    }

    [Fact]
    public void HolidayFlagsAndFireworkIndexCycle()
    {
        Assert.False(PlayerPrefsKey.IsInChristmas);
        Assert.False(PlayerPrefsKey.IsPlayFire);
        // Both flags default to off, and the firework index defaults to 1.
        Assert.Equal(1, PlayerPrefsKey.FireWorkIndex);

        PlayerPrefsKey.IsInChristmas = true;
        PlayerPrefsKey.IsPlayFire = true;
        PlayerPrefsKey.FireWorkIndex = 15;
        Assert.True(PlayerPrefsKey.IsInChristmas);
        Assert.True(PlayerPrefsKey.IsPlayFire);
        Assert.Equal(15, PlayerPrefsKey.FireWorkIndex);

        PlayerPrefsKey.FireWorkIndex = 16;
        // 15 is kept, but 16 wraps back to 1.
        Assert.Equal(1, PlayerPrefsKey.FireWorkIndex);
        PlayerPrefsKey.IsInChristmas = false;
        PlayerPrefsKey.IsPlayFire = false;
        Assert.False(PlayerPrefsKey.IsInChristmas);
        Assert.False(PlayerPrefsKey.IsPlayFire);
    }

    [Fact]
    public void MouseIsOverUIOnlyOnAnActiveCollider()
    {
        Collider button = ColliderAt(100, 100);
        Input.mousePosition = new Vector3(105, 95, 0);
        // The pointer at (105, 95) hits the collider from ColliderAt(100, 100), and the UI raycast
        // records that collider as its last hit.
        Assert.True(PlayerPrefsKey.IsMouseOverUI);
        Assert.Same(button, UICamera.lastHit.collider);

        button.gameObject.SetActive(false);
        // Colliders on an inactive object are skipped, so the same point now misses.
        Assert.False(PlayerPrefsKey.IsMouseOverUI);
        button.gameObject.SetActive(true);
        Input.mousePosition = new Vector3(300, 300, 0);
        // The point (300, 300) lies outside the collider.
        Assert.False(PlayerPrefsKey.IsMouseOverUI);
    }

    [Fact]
    public void UGUIIsHitJustAfterClosingOrUnderTheFirstTouch()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        ColliderAt(100, 100);
        Time.RunFrame(2f);
        // With no touches and the default close time, the pointer is not over UGUI.
        Assert.False(PlayerPrefsKey.IsMouseOverUGUI);

        PlayerPrefsKey.MoreCloseTime = 1.6f;
        // From a clock at 0, the 2 s frame ends at 2. A close at 1.6, which is 0.4 s ago, counts
        // as over UGUI, but one at 1.4, which is 0.6 s ago, does not.
        Assert.True(PlayerPrefsKey.IsMouseOverUGUI);
        PlayerPrefsKey.MoreCloseTime = 1.4f;
        Assert.False(PlayerPrefsKey.IsMouseOverUGUI);

        Input.touches = new Touch[] { new Touch { fingerId = 3, position = new Vector3(100, 100, 0) }, new Touch { fingerId = 4, position = new Vector3(300, 300, 0) } };
        // Only the first touch is checked. Its finger 3 lies on the collider, but once finger 4 at
        // (300, 300) comes first the result is false, even though finger 3 is still over the
        // collider.
        Assert.True(PlayerPrefsKey.IsMouseOverUGUI);
        Input.touches = new Touch[] { new Touch { fingerId = 4, position = new Vector3(300, 300, 0) }, new Touch { fingerId = 3, position = new Vector3(100, 100, 0) } };
        Assert.False(PlayerPrefsKey.IsMouseOverUGUI);
    }
}
