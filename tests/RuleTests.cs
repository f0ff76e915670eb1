/*
 * Exercises gameplay rules on the GamePlay scene through the SceneTest helpers. Each test starts
 * with LoadLevel, which resets the engine, seeds PlayerPrefs and dismisses the objective panel. It
 * then drives the scene with Do commands such as enter, leave, wait and click, and checks the
 * results through Active, Get and Pref. Disposal then requires an error-free log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void FiveSecondZonesResetWhenLeftEarly()
    {
        LoadLevel(0, ("BusTotalCoins", 100));
        // Leaving the zone after 2.5 seconds must stop the timer, so the Parking bar hides.
        Do("enter ParkingZone FireTruck", "wait 2.5", "leave ParkingZone FireTruck");
        Assert.False(Active("Parking"));
        Do("enter ParkingZone FireTruck", "wait 2.5");
        // A fill of 0.5 (2.5 of 5 seconds) shows the timer restarted, since a kept 2.5 would have
        // reached 5 and completed the level.
        Assert.Equal(0.5f, Get<Image>("Parking").fillAmount, 3);
        Assert.False(Active("Screens/LevelComplete"));

        Do("enter TaxiStand FireTruck", "wait 2.5", "leave TaxiStand FireTruck", "wait 3");
        Assert.False(Active("TaxiStand/PickBar") || Get<PickPassenger>("TaxiStand").enabled);

        Do("enter GasStation FireTruck", "wait 2.5", "leave GasStation FireTruck", "wait 3");
        Assert.False(Active("GasStation/GasBar") || Active("GasStation/BlackOut"));
        // Coins stay at the seeded 100 because refuelling never finished.
        Assert.Equal(100, Pref("BusTotalCoins"));

        // With no passenger picked, 5.1 seconds in the drop zone shows neither the drop bar nor
        // the blackout.
        Do("enter DropZone FireTruck", "wait 5.1");
        Assert.False(Active("DropZone/DropBar") || Active("DropZone/BlackOut"));
        PickPassenger.IsPassengerPicked = true;
        Do("enter DropZone FireTruck", "wait 2.5", "leave DropZone FireTruck", "wait 3");
        Assert.False(Active("DropZone/DropBar") || Active("DropZone/BlackOut"));
        // Leaving early must not consume the picked passenger.
        Assert.True(PickPassenger.IsPassengerPicked);
    }

    [Fact]
    public void StarsFollowTheCargoKeptAndOnlyABetterResultIsSaved()
    {
        LoadLevel(0);
        var truck = Get<TruckGamePlay>("TruckGamePlay");
        (int, int) Stars()
        {
            Do("click TruckGamePlay MangingStars");
            return (truck.newStar, truck.earnedCoinCount);
        }
        Do("click TruckGamePlay initRickShawAssets");
        Assert.Equal((3, 200), Stars());
        // Two resets bring the result down to two stars and 150 coins.
        Do("click TruckGamePlay ResetTarget", "click TruckGamePlay ResetTarget");
        Assert.Equal((2, 150), Stars());
        // Star0 keeps 3 because the lower result is not saved.
        Assert.Equal(3, Pref("Star0"));
        Do("click TruckGamePlay ResetTarget");
        Assert.Equal((1, 100), Stars());
        Do("click TruckGamePlay ResetTarget");
        // A fourth reset stays at one star and 100 coins, the floor.
        Assert.Equal((1, 100), Stars());
        truck.isCargoAuto = false;
        Assert.Equal((3, 300), Stars());
        // Each Stars call adds its coins to BusTotalCoins, so the total is 850.
        Assert.Equal(200 + 150 + 100 + 100 + 300, Pref("BusTotalCoins"));
    }

    [Fact]
    public void LockFromStopsAtNineAndNextUnlocksOnlyTheFirstLockedLevelAndStopsAtTheLast()
    {
        LoadLevel(0, ("lockFrom", 5));
        var truck = Get<TruckGamePlay>("TruckGamePlay");
        Do("click TruckGamePlay FinalGameComplete");
        Assert.Equal(5, Pref("lockFrom"));
        // With lockFrom already 9, completing level 9 must not raise it further.
        truck.LevelNo = 9;
        PlayerPrefs.SetInt("lockFrom", 9);
        Do("click TruckGamePlay FinalGameComplete");
        Assert.Equal(9, Pref("lockFrom"));

        LoadLevel(0, ("UnlockedLevelsCount", 1), ("TotalLevels", 3));
        // The short wait lets the delayed scene load run.
        Do("click TruckGamePlay NextClick", "wait 0.02");
        Assert.Equal(2, Pref("UnlockedLevelsCount"));
        Do("click TruckGamePlay NextClick", "wait 0.02");
        // The second click selects level 2 without unlocking another level.
        Assert.Equal((2, 2), (Pref("SelectedLevel"), Pref("UnlockedLevelsCount")));
        Do("click TruckGamePlay NextClick", "wait 0.02", "click GamePlayController NextClick", "wait 0.02");
        // With TotalLevels 3, index 2 is the last level, so both NextClick paths keep it selected.
        Assert.Equal(2, Pref("SelectedLevel"));
    }

    [Fact]
    public void LevelCompleteUnlocksOnlyTheCategoryWhoseLastOpenLevelWasPlayed()
    {
        LoadLevel(2, ("UnlockedBusLevelsCount", 1), ("UnlockedTrailerTruckLevelsCount", 3), ("UnlockedCargoTruckLevelsCount", 5));
        Do("click GamePlayController LevelComplete");
        // Only the trailer count moves from 3 to 4.
        Assert.Equal((1, 4, 5), (Pref("UnlockedBusLevelsCount"), Pref("UnlockedTrailerTruckLevelsCount"), Pref("UnlockedCargoTruckLevelsCount")));
    }

    [Fact]
    public void AVehicleOutsideTheListLeavesNoneSelected()
    {
        LoadLevel(0);
        Do("click RccCarController SelectingVehicle PassengerHelicopter");
        // Neither listed vehicle gets the tag or control.
        Assert.Equal(("Untagged", "Untagged"), (Find("FireTruck").tag, Find("Bus").tag));
        Assert.False(Get<RCC_CarControllerV3>("FireTruck").canControl);
        Do("wait 0.52");
        Assert.False(Active("Bus"));
    }

    [Fact]
    public void ALevelOutsideTheTaskTextsLeavesThePickText()
    {
        LoadLevel(0);
        Find("TaskHandler").SendMessage("HelpTexts", 9);
        Find("TaskHandler1").SendMessage("HelpTexts", 7);
        // Levels 9 and 7 lie outside the texts, so PickText stays null.
        Assert.Null(Get<Text>("TaskHandler/PickText").text);
        Assert.Null(Get<Text>("TaskHandler1/PickText").text);
        Assert.False(Active("TaskHandler/Objective"));
    }
}
