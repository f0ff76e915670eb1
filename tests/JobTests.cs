/*
 * Plays the game's scenes through the UnityEngine classes in the stubs folder, with one xUnit fact
 * for each job a player meets, from the menus through bus, taxi, cargo and truck levels to ads and
 * camera effects. Each fact loads a scene or level, some with pairs of pref key and value. It then
 * runs step strings through Do; each string is a verb (click, wait, enter, state) followed by
 * object names or arguments. Assertions read active objects, component fields, stored prefs,
 * static fields and log lines. A frame is 0.02 s, so a closing wait of 0.02 lets a scene requested
 * through Application.LoadLevel load on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, started as the game starts it.</summary>
public class JobTests : SceneTest
{
    [Fact]
    public void MainMenuAndSound()
    {
        Load("MainMenu");
        foreach (var panel in new[] { "EnvironmentSelection", "SettingController", "EnvSelection", "LevelSelection", "Loading" })
            Assert.False(Active("MainMenu/" + panel));
        Do("click MainMenu SettingClick");
        Assert.True(Active("MainMenu/SettingController"));
        Do("click MainMenu CloseSettings", "click MainMenu EnvSelectionButtonOnClick");
        Assert.False(Active("MainMenu/SettingController") || Active("MainMenu/blackOut"));
        Assert.True(Active("MainMenu/EnvironmentSelection"));
        Do("click MainMenu SoundOFF");
        Assert.Equal((1, 0f), (Pref("SoundOFF"), AudioListener.volume));
        Do("click MainMenu SoundON");
        Assert.Equal((0, 1f), (Pref("SoundOFF"), AudioListener.volume));
        // Sound is switched off again and the volume is then forced back to 1 by hand. The last
        // assert can therefore pass only if reloading MainMenu reads the stored SoundOFF pref and
        // mutes the listener again.
        Do("click MainMenu SoundOFF");
        AudioListener.volume = 1;
        Application.LoadLevel("MainMenu");
        // One frame's time lets the engine take up the pending level, since Application.LoadLevel
        // only records the name.
        Engine.Run(Engine.FrameTime);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void CareerStart()
    {
        // FreeMode starts at 1, so the check below shows that the career button clears it to 0
        // rather than merely finding it unset.
        Load("MainMenu", ("FreeMode", 1));
        Do("click MainMenu PlayClick");
        Assert.True(Logged("Ad asked: start button press"));
        Assert.True(Get<AudioSource>("GameSounds/ButtonAudioSource").isPlaying);
        Assert.Equal(0, Pref("FreeMode"));
        // The scene switch requested by the click happens on the next frame, so loadedLevelName is
        // checked only after one 0.02 s wait.
        Do("wait 0.02");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void FreeRide()
    {
        Load("MainMenu");
        Do("click MainMenu FreeClick", "wait 0.02");
        Assert.Equal((1, "GamePlay"), (Pref("FreeMode"), Application.loadedLevelName));
        Assert.Equal("Player", Find("FireTruck").tag);
        Assert.Equal(Find("FireTruck").transform, Get<RCC_Camera>("RCCCamera").playerCar);
        Assert.True(Active("RccControls"));
        Assert.False(Active("Map"));
        // The objective panel is dismissed first. The help text and the rickshaw placement are
        // checked 2.02 s later, which is 101 frames of 0.02 s.
        Do("click GamePlayController ObjectiveOkButtonClick", "wait 2.02");
        Assert.Equal("Enjoy Driving In The City.", Get<Text>("TaskHandler/PickText").text);
        // In free mode only RickShaw0 is expected, placed at FreePosition; a second rickshaw must
        // not be found at all.
        Assert.Equal(Find("FreePosition").transform.position, Find("RickShaw0").transform.position);
        Assert.Null(Find("RickShaw1"));
    }

    [Fact]
    public void LevelButtonsByCategory()
    {
        Load("LevelSelection");
        for (int i = 0; i < 8; i++) Assert.Equal(i % 2 == 1, Active($"Level{i}/Lock"));
        Assert.Equal(new[] { 1, 3, 5, 7 }, new[] { Pref("UnlockedBusLevelsCount"), Pref("UnlockedTrailerTruckLevelsCount"), Pref("UnlockedCargoTruckLevelsCount"), Pref("UnlockedJeepLevelsCount") });
        // Only the bus and cargo counts are raised here, so Level1 and Level5 should lose their
        // locks while Level3 keeps its own.
        Load("LevelSelection", ("UnlockedBusLevelsCount", 2), ("UnlockedCargoTruckLevelsCount", 6));
        Assert.False(Active("Level1/Lock"));
        Assert.False(Active("Level5/Lock"));
        Assert.True(Active("Level3/Lock"));
    }

    [Fact]
    public void TaskSelection()
    {
        // The lock and star displays are expected to follow the two prefs given here: lockFrom
        // decides which tasks show a lock, and Star0 decides which stars of Stars0 are lit.
        Load("LevelSelection", ("lockFrom", 1), ("Star0", 2));
        Assert.False(Active("Task1/Lock"));
        Assert.True(Active("Task2/Lock"));
        Assert.False(Active("Stars2"));
        Assert.Equal(Color.yellow, Get<Image>("Stars0/Star1").color);
        Assert.Equal(Color.white, Get<Image>("Stars0/Star2").color);
        // Choosing a locked task records the level but must neither close the panel nor play the
        // button sound. Only the unlocked Task1 below plays the sound and shows the spinner before
        // GamePlay loads.
        Do("click TaskSelection SelectLevelNum 1", "click TaskSelection SelectBus Task2");
        Assert.Equal(1, Pref("SelectedLevel"));
        Assert.True(Active("TaskSelection"));
        Assert.False(Get<AudioSource>("GameSounds/ButtonAudioSource").isPlaying);
        Do("click TaskSelection Close");
        Assert.False(Active("TaskSelection"));
        Do("click TaskSelection SelectBus Task1");
        Assert.True(Get<AudioSource>("GameSounds/ButtonAudioSource").isPlaying);
        Assert.True(Find("TaskSelection/LoadingSpin").activeSelf);
        Do("wait 0.02");
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void LevelStart()
    {
        Load("GamePlay");
        Assert.True(Active("Level0Items"));
        Assert.False(Active("Level1Items") || Active("Level2Items"));
        Assert.True(Active("GamePlayController/ObjectiveController"));
        // While the objective panel is up, the game runs at timeScale 0.0001, nearly frozen;
        // pressing OK restores normal speed.
        Assert.Equal(0.0001f, Time.timeScale);
        Do("click GamePlayController ObjectiveOkButtonClick");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Find("Level0Start").transform.position, Find("FireTruck").transform.position);
        Assert.Equal("Drive to the fire and put it out.", Get<Text>("GamePlayController/HelpText").text);
        Assert.Equal("Put out the fire.", Get<Text>("GamePlayController/ObjectiveText").text);
        Assert.Equal("Player", Find("FireTruck").tag);
        Assert.True(Get<RCC_CarControllerV3>("FireTruck").engineRunning);
        Assert.Equal(Find("FireTruck").transform, Get<SmoothFollow>("Map/MapCamera").target);
        Assert.True(Active("Bus"));
        // The Bus object must be hidden by 0.52 s, which is 26 frames in.
        Do("wait 0.52");
        Assert.False(Active("Bus"));

        // Level 1 brings in the helicopter and points the map camera at it instead of the truck.
        LoadLevel(1);
        Assert.True(Active("PassengerHelicopter"));
        Assert.Equal(Find("PassengerHelicopter").transform, Get<SmoothFollow>("Map/MapCamera").target);
    }

    [Fact]
    public void SteeringSwitches()
    {
        LoadLevel(0);
        // The toggle and the setting are opposites: a checked RccControlSwitch turns
        // useSteeringWheelForSteering off, and an unchecked one turns it on.
        Get<Toggle>("GamePlayController/RccControlSwitch").isOn = true;
        Do("click GamePlayController SwitchRccControls");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Get<Toggle>("GamePlayController/RccControlSwitch").isOn = false;
        Do("click GamePlayController SwitchRccControls");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);

        // underSteering is set by hand first, so the first changeController click is seen to flip
        // it to false and the second to flip it back, with the button sprite following.
        Get<RCC_CarControllerV3>("FireTruck").underSteering = true;
        Do("click FireTruck changeController");
        Assert.Equal("steeringWheel", Get<Image>("FireTruck/switchBTN").sprite.name);
        Assert.False(Get<RCC_CarControllerV3>("FireTruck").underSteering);
        Do("click FireTruck changeController");
        Assert.Equal("arrowBTN", Get<Image>("FireTruck/switchBTN").sprite.name);
        Assert.True(Get<RCC_CarControllerV3>("FireTruck").underSteering);
    }

    [Fact]
    public void FireExtinguisher()
    {
        LoadLevel(0);
        // The first press opens the extinguisher view, swapping the driving controls and RCC
        // camera for the truck's own camera, fire bar and spray button.
        Do("click GamePlayController FireExtinguisherControlsSettingBtnPressed");
        Assert.True(Active("HelpPanel"));
        Assert.True(Active("GamePlayController/FireExtinguisherControls") && Active("GamePlayController/FireBar") && Active("GamePlayController/WaterSprayBtn") && Active("FireTruck/Cam"));
        Assert.False(Active("RccControls") || Active("RCCCamera"));
        Assert.Equal("TruckControls", Get<Image>("ControlsSwitchBtn").sprite.name);
        Do("click GamePlayController WaterSprayBtnPressed");
        Assert.True(Active("FireTruck/WaterHoseParticles"));
        // The help panel is hidden by hand, so the second press can be seen not to bring it back
        // while it switches to driving and stops the spray.
        Find("HelpPanel").SetActive(false);
        Do("click GamePlayController FireExtinguisherControlsSettingBtnPressed");
        Assert.False(Active("HelpPanel"));
        Assert.True(Active("RccControls") && Active("RCCCamera"));
        Assert.False(Active("FireTruck/Cam") || Active("FireTruck/WaterHoseParticles") || Active("GamePlayController/FireBar"));

        // FirstTimeHelp of 1 keeps the help panel away on level 1, where the spray comes from the
        // helicopter instead of the truck.
        LoadLevel(1, ("FirstTimeHelp", 1));
        Do("click GamePlayController FireExtinguisherControlsSettingBtnPressed");
        Assert.True(Active("GamePlayController/WaterSprayBtn") && Active("GamePlayController/FireBar"));
        Assert.False(Active("HelpPanel"));
        Do("click GamePlayController WaterSprayBtnPressed");
        Assert.True(Active("PassengerHelicopter/WaterHoseParticles"));
        Do("click GamePlayController FireExtinguisherControlsSettingBtnPressed");
        Assert.False(Active("GamePlayController/WaterSprayBtn") || Active("GamePlayController/FireBar"));
    }

    [Fact]
    public void ParkingFinishesALevel()
    {
        LoadLevel(0, ("UnlockedBusLevelsCount", 1));
        // The parking bar is half full after 2.5 s, so it takes 5 s to fill. The further 2.6 s
        // passes that mark, completing the level and raising the unlocked bus count from 1 to 2.
        Do("enter ParkingZone FireTruck", "wait 2.5");
        Assert.Equal(0.5f, Get<Image>("Parking").fillAmount, 3);
        Do("wait 2.6");
        Assert.True(Active("Screens/LevelComplete"));
        Assert.False(Active("Parking"));
        Assert.Equal(2, Pref("UnlockedBusLevelsCount"));
    }

    [Fact]
    public void GameplayScreens()
    {
        LoadLevel(0);
        Do("click GamePlayController LevelFailed");
        Assert.True(Active("Screens/LevelFailed"));
        Do("click GamePlayController PauseButtonPressed");
        Assert.Equal(0f, Time.timeScale);
        Do("click GamePlayController ResumeButtonPressed");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("Screens/Pause"));
        // NextClick from level 0 moves SelectedLevel to 1 and reloads GamePlay one frame later.
        Do("click GamePlayController NextClick", "wait 0.02");
        Assert.Equal((1, "GamePlay"), (Pref("SelectedLevel"), Application.loadedLevelName));
        // The reloaded level's objective is closed before Restart, and the failed screen is
        // expected gone after the restart's reload.
        Do("click GamePlayController ObjectiveOkButtonClick", "click GamePlayController RestartButtonPressed", "wait 0.02");
        Assert.False(Active("Screens/LevelFailed"));
        // Home must reset timeScale to 1 at once, before MainMenu loads a frame later.
        Do("click GamePlayController HomeButtonPressed");
        Assert.Equal(1f, Time.timeScale);
        Do("wait 0.02");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PassengerBoardingAndDropOff()
    {
        // Level 2 opens on the boarding scene, with driving controls hidden and the pick camera
        // shown.
        LoadLevel(2);
        Assert.False(Active("RccControls"));
        Assert.True(Active("PickHandler/AnimCamera"));
        Do("click PickHandler DoorOpen");
        Assert.True(Get<Animator>("BusDoor").GetBool("DoorOpen"));
        // Timeline after DoorOpen: at 1.9 s the first passenger's agent is off, by 4.9 s both
        // passengers sit in the bus and the door closes, and by 7.9 s driving resumes.
        Do("wait 1.9");
        Assert.False(Get<NavMeshAgent>("Passenger0").enabled);
        Do("wait 3");
        Assert.Equal(Find("Bus").transform, Find("Passenger1").transform.parent);
        Assert.True(Get<Animator>("Passenger0").GetBool("Sit"));
        Assert.True(Get<Animator>("BusDoor").GetBool("DoorClose"));
        Do("wait 3");
        Assert.True(Active("RccControls"));
        Assert.False(Active("PickHandler/AnimCamera"));

        // Entering Destination starts the drop-off. Within 6 s one passenger is parented to
        // BusStop and the other stands at Out1, and 3 s later driving resumes.
        Do("enter Destination Bus");
        Assert.False(Active("RccControls"));
        Assert.True(Active("Destination/AnimCamera") && Get<Animator>("BusDoor").GetBool("DoorOpen"));
        Do("wait 6");
        Assert.Equal(Find("BusStop").transform, Find("Passenger0").transform.parent);
        Assert.Equal(Find("Out1").transform.position, Find("Passenger1").transform.position);
        Assert.True(Get<Animator>("BusDoor").GetBool("DoorClose"));
        Do("wait 3");
        Assert.True(Active("RccControls"));
        Assert.False(Active("Destination/AnimCamera"));
    }

    [Fact]
    public void TaxiPickUp()
    {
        LoadLevel(0);
        PassengerHandler.Pcount = 7;
        // The stand's pick bar is half full at 2.5 s, so it fills over 5 s. The further 2.6 s
        // completes the pick-up, marking the passenger picked and moving Marker1 to the taxi
        // door's target.
        Do("enter TaxiStand FireTruck", "wait 2.5");
        Assert.Equal(0.5f, Get<Image>("TaxiStand/PickBar").fillAmount, 3);
        Do("wait 2.6");
        Assert.True(Get<PickPassenger>("TaxiStand").enabled && PickPassenger.IsPassengerPicked);
        Assert.Equal(Find("TaxiDoor/targetPosition").transform.position, Find("Marker1").transform.position);
        Assert.False(PickPassenger.resetPositions);
        Do("enter TaxiDoor TaxiPassenger0");
        Assert.True(Get<Animator>("TaxiPassenger1").GetBool("OpenDoor"));
        // Each state step gets one 0.02 s frame before the door animator is checked.
        Do("state TaxiPassenger0 doorOpen", "wait 0.02");
        Assert.True(Get<Animator>("TaxiDoor/door").GetBool("doorOpen"));
        Do("state TaxiPassenger0 sitting", "wait 0.02");
        Assert.True(Get<Animator>("TaxiDoor/door").GetBool("doorClosed"));
    }

    [Fact]
    public void TaxiDropOff()
    {
        LoadLevel(0, ("BusTotalCoins", 100));
        PickPassenger.IsPassengerPicked = true;
        // Staying 5.1 s in the drop zone brings up the black-out. Half a second later it should
        // clear, with the leaving passenger shown and the picked flag reset.
        Do("enter DropZone FireTruck", "wait 5.1");
        Assert.True(Active("DropZone/BlackOut"));
        Do("wait 0.5");
        Assert.False(Active("DropZone/BlackOut") || Active("SeatedPassenger"));
        Assert.True(Active("LeavingPassenger"));
        Assert.False(PickPassenger.IsPassengerPicked);
        // A wait of 0.06 is three frames.
        Do("state TaxiCar Finished", "wait 0.06");
        Assert.True(Active("SeatedPassenger"));
        Assert.False(Active("LeavingPassenger"));
        Assert.Equal(1, PassengerHandler.Pcount);
        Do("state TaxiCar DoorRemainOpen", "enter DropPoint TaxiPassenger0", "wait 0.02");
        Assert.True(Get<Animator>("TaxiPassenger1").GetBool("DoorOpen"));
        Assert.True(Get<Animator>("TaxiCar").GetBool("DoorClosed"));
        // A drop-off pays 300 coins: the 100 given in prefs plus 300 makes the 400 shown and
        // stored.
        Assert.Equal("+300", Get<Text>("Money/CoinsChangeText").text);
        Assert.Equal("400", Get<Text>("Money/CoinsText").text);
        Assert.Equal(400, Pref("BusTotalCoins"));
    }

    [Fact]
    public void GasStation()
    {
        // After the taxi's pick-up and drop-off, as a player meets it, past 12 s of play.
        LoadLevel(0, ("BusTotalCoins", 500));
        // The pick-up, drop-off and payment run first, so the player has 500 + 300 = 800 coins on
        // reaching the station.
        Do("enter TaxiStand FireTruck", "wait 5.1", "enter TaxiDoor TaxiPassenger0", "enter DropZone FireTruck", "wait 5.6");
        Do("state TaxiCar DoorRemainOpen", "enter DropPoint TaxiPassenger0", "state TaxiCar Finished");
        Do("enter GasStation FireTruck", "wait 5.1");
        Assert.True(Active("GasStation/BlackOut"));
        Do("wait 0.5");
        // Refuelling costs 70, leaving 800 - 70 = 730.
        Assert.Equal("-70", Get<Text>("Money/CoinsChangeText").text);
        Assert.Equal(730, Pref("BusTotalCoins"));
        Assert.True(Active("GasStation/bar") && Active("Filling"));
        Assert.False(Active("GasPump"));
        // Ending the filling bar's state hides the bar and the filling effect two frames later and
        // shows the task as done.
        Do("state GasStation/fillingBar Finished", "wait 0.04");
        Assert.False(Active("GasStation/bar") || Active("Filling"));
        Assert.True(Active("GasPump") && Active("TaskImages/TaskDoneImage"));
    }

    [Fact]
    public void CargoDrop()
    {
        LoadLevel(0);
        Do("enter Trunk CargoBox");
        // Gravity on the cargo is expected only in the frame when the box enters; the next frame
        // turns it off again.
        Assert.True(Get<Rigidbody>("Trunk/Cargo1").useGravity && Get<Rigidbody>("Trunk/Cargo2").useGravity);
        Assert.True(Get<Animator>("Trunk/Diggi").GetBool("Close"));
        Do("wait 0.02");
        Assert.False(Get<Rigidbody>("Trunk/Cargo1").useGravity || Get<Rigidbody>("Trunk/Cargo2").useGravity);
    }

    [Fact]
    public void PhoneCallIntro()
    {
        LoadLevel(0);
        Assert.True(Active("PhoneHandler/BlackOut"));
        Assert.False(Active("PhoneHandler/PickText"));
        // The call starts under a black-out. The pick text appears after 1.02 s (51 frames), and
        // blackOut's Exit is set by 5.06 s.
        Do("wait 1.02");
        Assert.True(Active("PhoneHandler/PickText"));
        Assert.False(Get<Animator>("PhoneHandler/blackOut").GetBool("Exit"));
        Do("wait 4.04");
        Assert.True(Get<Animator>("PhoneHandler/blackOut").GetBool("Exit"));
    }

    [Fact]
    public void TaskHelpTexts()
    {
        LoadLevel(2);
        // The help texts come in turn: TaskHandler's at 2.02 s, then TaskHandler1's 4 s later.
        Do("wait 2.02");
        Assert.Equal("Unload Car And Go To The Specific Point Inside Cargo Area.", Get<Text>("TaskHandler/PickText").text);
        Do("wait 4");
        Assert.Equal("Drive trailer to transport cars", Get<Text>("TaskHandler1/PickText").text);
        // Closing the task panel runs its Exit animation and swaps the exit buttons for the help
        // button. HelpBtn then brings the panel back with Help set.
        Do("click TaskHandler CloseButton", "wait 0.02");
        Assert.True(Get<Animator>("TaskHandler/BG").GetBool("Exit"));
        Assert.False(Active("TaskHandler/exitBtn") || Active("TaskHandler/TaskAnimExitBtn"));
        Assert.True(Active("TaskHandler/Helpbtn"));
        Do("click TaskHandler HelpBtn", "click TaskHandler1 TaskAnimCloseButton", "wait 0.02");
        Assert.True(Get<Animator>("TaskHandler/BG").GetBool("Help"));
        Assert.True(Active("TaskHandler/exitBtn"));
        Assert.False(Active("TaskHandler1/TaskAnimExitBtn"));
        Do("click TaskHandler1 TaskAnimHelpBtn", "wait 0.02");
        Assert.True(Active("TaskHandler1/TaskAnimExitBtn"));
    }

    [Fact]
    public void TruckLevelStart()
    {
        LoadLevel(1);
        Assert.True(Active("TLevel1"));
        // TLevel0 is expected to be gone, not merely hidden.
        Assert.Null(Find("TLevel0"));
        Assert.Equal("Collect the objects before the time runs out.", Get<Text>("TruckGamePlay/ObjectiveText").text);
        Assert.Equal("Collect the objects.", Get<Text>("TruckGamePlay/MainObjectiveText").text);
        Assert.Equal(Find("RickShawStart1").transform.position, Find("RickShaw0").transform.position);
        Assert.Equal(Find("RickShaw0").transform, Get<SmoothFollow>("MainCamera").target);
        Assert.True(Active("ObjectTarget"));
        // The target timer is running by 2.1 s. At 10.1 s the help is up and the timer shows 2,
        // and 2 s later the times-up screen is expected.
        Do("wait 2.1");
        Assert.True(Get<TargetTimer>("ObjectTarget/Timer").isTimerRunning);
        Do("wait 8");
        Assert.True(Active("TruckGamePlay/help"));
        Assert.Equal("2", Get<Text>("Timer/TimerText").text);
        Do("wait 2");
        Assert.True(Active("TruckGamePlay/TimesUpController"));

        // Level 0 uses a photo target instead of the object target.
        LoadLevel(0);
        Assert.True(Active("PhotoTarget"));
    }

    [Fact]
    public void TruckCargo()
    {
        LoadLevel(2);
        // initRickShawAssets is expected to show cargo group 1 and its icon on level 2 and to set
        // the target to 4 of 4. Each ResetTarget takes one off.
        Do("click TruckGamePlay initRickShawAssets");
        Assert.True(Active("RickShaw0/Cargo/Group1") && Active("CargoIcon1"));
        Assert.False(Active("RickShaw0/Cargo/Group0") || Active("CargoIcon0"));
        Assert.Equal("4 / 4", Get<Text>("TruckGamePlay/TargetText").text);
        Do("click TruckGamePlay ResetTarget");
        Assert.Equal("3 / 4", Get<Text>("TruckGamePlay/TargetText").text);
        // Three resets leave 1 of 4 with no game over; the fourth reaches 0 of 4 and ends the
        // game.
        Do("click TruckGamePlay ResetTarget", "click TruckGamePlay ResetTarget");
        Assert.False(Active("TruckGamePlay/GameOverController"));
        Do("click TruckGamePlay ResetTarget");
        Assert.Equal("0 / 4", Get<Text>("TruckGamePlay/TargetText").text);
        Assert.True(Active("TruckGamePlay/GameOverController"));
    }

    [Fact]
    public void TruckLevelComplete()
    {
        LoadLevel(0, ("BusTotalCoins", 50));
        // The completion screen is delayed: nothing shows at 0.98 s (49 frames), and the screen is
        // up at 1.00 s.
        Do("click TruckGamePlay initRickShawAssets", "click TruckGamePlay ResetTarget", "click TruckGamePlay JeepGameCompleted", "wait 0.98");
        Assert.False(Active("TruckGamePlay/GameCompleteController"));
        Do("wait 0.02");
        Assert.True(Active("TruckGamePlay/GameCompleteController"));
        Assert.True(Active("GameCompleteStars/Star1"));
        Assert.False(Active("GameCompleteStars/Star2"));
        // The 150 coins earned on top of the 50 given make the stored 200.
        Assert.Equal("150", Get<Text>("TruckGamePlay/EarnedCoinText").text);
        Assert.Equal((200, 2, 1), (Pref("BusTotalCoins"), Pref("Star0"), Pref("lockFrom")));
        Assert.True(Logged("Ad asked: game complete screen"));
    }

    [Fact]
    public void TruckFailuresAndMenus()
    {
        LoadLevel(0);
        foreach (var fail in new[] { "OutOfFuel", "TimesUp", "GameOver" })
        {
            // The log is cleared and timeScale reset before each failure, so both checks see only
            // what that failure's click did.
            Engine.Log.Clear();
            Time.timeScale = 1;
            Do("click TruckGamePlay " + fail);
            Assert.True(Active("TruckGamePlay/" + (fail == "GameOver" ? "GameOverController" : fail + "Controller")));
            Assert.True(Logged("Ad asked: game fail screen"));
            // Each failure screen slows the game to 0.000001 rather than stopping it.
            Assert.Equal(.000001f, Time.timeScale);
        }
        // Pausing, unlike failing, sets timeScale to exactly 0.
        Do("click TruckGamePlay PausedClick");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("TruckGamePlay/PausedController") && Logged("Ad asked: game paused"));
        Assert.True(Get<AudioSource>("GameSounds/ButtonAudioSource").isPlaying);
        Do("click TruckGamePlay ResumedClick");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("TruckGamePlay/PausedController"));
        // Next and Restart both leave SelectedLevel at 1: Next from level 0 moves it to 1, and
        // Restart reloads that same level.
        Do("click TruckGamePlay NextClick", "wait 0.02");
        Assert.Equal((1, "GamePlay"), (Pref("SelectedLevel"), Application.loadedLevelName));
        Do("click TruckGamePlay RestartClick", "wait 0.02");
        Assert.Equal((1, "GamePlay"), (Pref("SelectedLevel"), Application.loadedLevelName));
        // Home restores timeScale to 1 and asks for the menu ad before MainMenu loads a frame
        // later.
        Do("click TruckGamePlay HomeClick");
        Assert.True(Logged("Ad asked: back to main menu") && Time.timeScale == 1);
        Do("wait 0.02");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TruckControls()
    {
        LoadLevel(0);
        // ControllSwitch toggles between the Arrow and Steering controls, each showing the other
        // mode's icon.
        Do("click TruckGamePlay ControllSwitch");
        Assert.True(Active("TruckGamePlay/Steering") && Active("TruckGamePlay/ArrowIcon"));
        Assert.False(Active("TruckGamePlay/Arrow") || Active("TruckGamePlay/SteeringIcon"));
        Do("click TruckGamePlay ControllSwitch");
        Assert.True(Active("TruckGamePlay/Arrow") && Active("TruckGamePlay/SteeringIcon"));
        Assert.False(Active("TruckGamePlay/Steering") || Active("TruckGamePlay/ArrowIcon"));
        Do("wait 10", "click TruckGamePlay CameraSwitch");
        Assert.False(Active("TruckGamePlay/help"));
        Assert.Equal(11, Pref("firsttimeHelp"));
        // The gear is toggled, then the race button is held for 1 s and released for 1 s. By then
        // the rickshaw is expected to have reached z = 35.
        Do("click TruckGamePlay TgleGear", "click TruckGamePlay RacePressed", "wait 1", "click TruckGamePlay RaceUnPressed", "wait 1");
        Assert.Equal(35f, Find("RickShaw0").transform.position.z, 3);
        Do("click TruckGamePlay TuKhichMeriPhoto");
        Assert.True(Get<AudioSource>("GameSounds/photoAudioSource").isPlaying);
    }

    [Fact]
    public void Ads()
    {
        Load("MainMenu");
        foreach (var ad in new[] { "ShowStartButtonPressAdd", "ShowGamePlayStartAdd", "ShowGamePausedAdd", "ShowGameCompleteScreenAdd", "ShowGameFaillScreenAdd", "ShowBackToMainMenuScreenAdd", "ShowSelectionScreenEntredAd", "ShowGameStartedAdd" })
            Do("click AdInitializer " + ad);
        // Eight ad lines that are also eight distinct lines show that each button asks with its
        // own text.
        Assert.Equal(8, Engine.Log.FindAll(line => line.StartsWith("Ad asked: ")).Count);
        Assert.Equal(8, new System.Collections.Generic.HashSet<string>(Engine.Log.FindAll(line => line.StartsWith("Ad asked: "))).Count);
    }

    [Fact]
    public void CamerasAndVisuals()
    {
        LoadLevel(0);
        // After one frame, culling must not be left inverted, and the mirror camera must target
        // the texture held in MirrorReflection's static field.
        Do("wait 0.02");
        Assert.False(GL.invertCulling);
        Assert.NotNull(Get<Camera>("MirrorCamera").targetTexture);
        Assert.Same(UnityStandardAssets.ImageEffects.MirrorReflection.m_ReflectionTexture, Get<Camera>("MirrorCamera").targetTexture);
        // After Move and 5 s, the main camera is expected at y 5 and z 30, with Mover at z 15.
        Do("click Mover Move", "wait 5");
        Transform camera = Find("MainCamera").transform, target = Find("RickShaw0").transform;
        Assert.Equal(5f, camera.position.y, 1);
        Assert.Equal(30f, camera.position.z, 1);
        // The cross product of the camera's forward and the direction to the rickshaw is near zero
        // when the two are parallel. Adding 1 lets the three-place comparison check it against 1.
        Assert.Equal(1f, Vector3.Cross(camera.forward, (target.position - camera.position).normalized).magnitude + 1, 3);
        Assert.Equal(new Vector3(3, 1, 2), Find("CarPostion").transform.position);
        Assert.Equal(15f, Find("Mover").transform.position.z, 2);
        // The wheel is expected where WheelCollider.GetWorldPose puts it: 0.1 below the collider
        // with no compression, and 0.1 - 0.06 = 0.04 below once compression is 0.06.
        Assert.Equal(new Vector3(0, -0.1f, 0), Find("Wheel").transform.position);
        Get<WheelCollider>("WheelCollider").compression = 0.06f;
        float before = Find("Wheel").transform.eulerAngles.x;
        Do("wait 0.02");
        // The wheel turns 14.4° in one 0.02 s frame, which is 720° a second, or 120 turns a
        // minute.
        Assert.Equal(14.4f, Mathf.Repeat(Find("Wheel").transform.eulerAngles.x - before, 360), 2);
        Assert.Equal(-0.04f, Find("Wheel").transform.position.y, 3);
        var projector = Get<Projector>("Headlight/Projector");
        Assert.Equal((25f, 35f, 0.25f), (projector.farClipPlane, projector.fieldOfView, projector.material.color.r));
        // Turning the headlight off must turn its projector off by the next frame, and the
        // dashboard's log line must already have been written.
        Get<Light>("Headlight").enabled = false;
        Do("wait 0.02");
        Assert.False(projector.enabled);
        Assert.True(Logged("i m here Dashboard"));
    }
}
