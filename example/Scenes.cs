// The scenes the scripts load by name, built in code as a scene file would lay them out: the real
// scripts of both parts, their arrays, shared objects and positions wired by hand, and every other
// unset field filled with a new child object named after it. No art.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>
    /// This must run before the first Application.LoadLevel, because Engine.LoadNow looks the name
    /// up in the registered table. An unregistered name only logs an error. Each load calls the
    /// builder again, making fresh objects.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenuScene);
        Engine.RegisterScene("LevelSelection", LevelSelectionScene);
        Engine.RegisterScene("GamePlay", GamePlayScene);
    }

    static void MainMenuScene()
    {
        Add<MainMenu>("MainMenu").GameSounds = Sounds().gameObject;
        Ads();
        // FillAll comes last in every builder so that it sees all objects made above and fills
        // only fields the hand wiring left unset.
        FillAll();
    }

    static void LevelSelectionScene()
    {
        var levels = Add<LevelSelectionController>("LevelSelection");
        // Four categories of two levels each, which is why exactly eight level buttons are made
        // below.
        levels.TotalBusLevels = levels.TotalTrailerTruckLevels = levels.TotalCargoTruckLevels = levels.TotalJeepLevels = 2;
        // Lockable adds its component first, then the Button and Lock children. Lock is therefore
        // child 1, the child LevelSelectionButton switches. Children Fill adds later come after
        // these two, so the indexes hold.
        levels.LevelButtons = Many(8, i => Lockable("Level" + i, levels.gameObject, typeof(LevelSelectionButton)));
        var tasks = Add<TaskSelection>("TaskSelection");
        tasks.Tasks = Many(3, i => Lockable("Task" + i, tasks.gameObject));
        tasks.LevelStars = Many(3, i => Obj("Stars" + i, tasks.gameObject));
        // Each of the three star groups gets three Star children carrying an Image.
        foreach (var stars in tasks.LevelStars) Many(3, i => Obj("Star" + i, stars, true, typeof(Image)));
        tasks.GameSounds = Sounds().gameObject;
        FillAll();
    }

    static void GamePlayScene()
    {
        var sounds = Sounds();
        Ads();

        // GamePlayController: an RCC fire truck, the helicopter and an RCC bus with passengers.
        var gp = Add<GamePlayController>("GamePlayController");
        gp.RccVehicles = Obj("RccVehicles");
        var fireTruck = Vehicle("FireTruck", gp.RccVehicles, 0);
        // The bus sits at x 20, the fire truck at x 0, so the two RCC vehicles don't overlap.
        var bus = Vehicle("Bus", gp.RccVehicles, 20);
        // The helicopter is a root object, not under RccVehicles, so it is not among the vehicles
        // wired into RccCarController below.
        gp.PassengerHelicopter = Obj("PassengerHelicopter", null, true, typeof(Collider));
        fireTruck.AddComponent<TruckControlSwich>();
        Extinguisher(fireTruck);
        Extinguisher(gp.PassengerHelicopter);
        gp.RccCamera = Obj("RCCCamera", null, true, typeof(RCC_Camera));
        gp.RccControls = Obj("RccControls");
        gp.Map = Obj("Map");
        var mapCamera = Add<SmoothFollow>("MapCamera", gp.Map);
        gp.Parking = Obj("Parking", null, true, typeof(Image));
        gp.ControlsSwitchBtn = Obj("ControlsSwitchBtn", null, true, typeof(Image));
        // The index in this array is the level number stored under "SelectedLevel". With three
        // entries, NextLevelButtonPressed replays index 2 instead of advancing past it.
        gp.levels = new[]
        {
            Level(0, fireTruck, false, "Drive to the fire and put it out.", "Put out the fire."),
            Level(1, gp.PassengerHelicopter, true, "Fly the helicopter to the fire.", "Put out the fire from the air."),
            Level(2, bus, false, "Pick the passengers and drop them at their stop.", "Passenger service."),
        };
        var rcc = Add<RccCarController>("RccCarController");
        rcc.Vehicles = new[] { fireTruck, bus };
        rcc.rccmainCamera = gp.RccCamera;
        rcc.mapController = mapCamera.gameObject;
        gp.RccCarChangeHandler = rcc;
        // The bus passengers and their stop are placed under level 2's items, the bus level.
        Passengers(gp.levels[2].LevelItems, bus);
        var screens = Add<GameplayScreensHandler>("Screens");
        screens.LevelCompletePanel = Obj("LevelComplete", screens.gameObject, false);
        screens.LevelFailedPanel = Obj("LevelFailed", screens.gameObject, false);
        screens.PausePanel = Obj("Pause", screens.gameObject, false);
        // The help panel starts inactive; FirstTimeHelp.HelpController turns it on.
        Add<FirstTimeHelp>("FirstTimeHelp").HelpPanel = Obj("HelpPanel", null, false);
        Add<ParkingController>("ParkingZone");

        // Task texts, the phone call and the taxi, gas station and cargo stands.
        var tasks = Add<TaskHandler>("TaskHandler");
        tasks.rccCarChange = rcc.gameObject;
        tasks.carControls = gp.RccControls;
        tasks.Map = gp.Map;
        Add<TaskHandler1>("TaskHandler1");
        var phone = Add<PhoneHandler>("PhoneHandler");
        phone.PickText = Obj("PickText", phone.gameObject, false);
        phone.BlackOut = Obj("BlackOut", phone.gameObject, false);
        Taxi();
        var gas = Add<GasFilling>("GasStation");
        gas.ParkingController = Obj("GasBar", gas.gameObject, true, typeof(Image));
        gas.bar = Obj("bar", gas.gameObject, false);
        gas.BlackOut = Obj("BlackOut", gas.gameObject, false);
        gas.inactiveObjects = new[] { Obj("GasPump", gas.gameObject) };
        gas.activeObjects = new[] { Obj("Filling", gas.gameObject, false) };
        Add<TaskImagesHandler>("TaskImages");
        Add<CargoDeliveryAnim>("Trunk");
        Obj("CargoBox").tag = "Cargo";

        // TruckGamePlay: photo, object collection and cargo levels with two rickshaws.
        var truck = Add<TruckGamePlay>("TruckGamePlay");
        truck.GameSounds = sounds;
        truck.isCargoAuto = true;
        truck.TLevels = Many(3, i => Obj("TLevel" + i, truck.gameObject));
        // Two rickshaws at (0,0,30) and (5,0,30); the first is the selected one.
        truck.RickShaws = Many(2, i => RickShaw("RickShaw" + i, i * 5));
        truck.SelectedRickShaw = truck.RickShaws[0];
        // Entry 1 is the object-collection level, with a 10-second countdown for TargetTimer.
        // Entry 2 uses selectedAssetsIndex 1, the second of the two cargo groups each rickshaw
        // gets.
        truck.Levels = new[]
        {
            new LevelInfoRickShaw { RickShawPosition = Place("RickShawStart0", 0, 0, 40), LevelHelpText = "Drive to the landmark and take its photo.", ObjectiveText = "Take the photo.", isPhotoCaptured = true },
            new LevelInfoRickShaw { RickShawPosition = Place("RickShawStart1", 0, 0, 50), LevelHelpText = "Collect the objects before the time runs out.", ObjectiveText = "Collect the objects.", isObjectCollection = true, LTime = 10 },
            new LevelInfoRickShaw { RickShawPosition = Place("RickShawStart2", 0, 0, 60), LevelHelpText = "Deliver the cargo without losing it.", ObjectiveText = "Deliver the cargo.", selectedAssetsIndex = 1 },
        };
        truck.assetsIcon = Many(2, i => Obj("CargoIcon" + i, truck.gameObject));
        truck.ObjectTarget = Obj("ObjectTarget");
        // Timer is made as ObjectTarget's first child, where TruckGamePlay sends StartTimer.
        Add<TargetTimer>("Timer", truck.ObjectTarget);
        truck.gameCompleteStars = Obj("GameCompleteStars");
        Many(3, i => Obj("Star" + i, truck.gameCompleteStars));
        truck.FreePositions = new[] { Place("FreePosition", 10, 0, 10) };
        truck.cameraSelection = Obj("MainCamera", null, true, typeof(SmoothFollow), typeof(Camera));

        // Cameras and visuals.
        var wheel = Add<WheelColliderSync>("Wheel");
        wheel.TyreWheelColliderGameObject = Obj("WheelCollider", null, true, typeof(WheelCollider));
        wheel.TyreWheelColliderGameObject.GetComponent<WheelCollider>().rpm = 120;
        var headlight = Obj("Headlight", null, true, typeof(Light));
        headlight.GetComponent<Light>().range = 125;
        Obj("Projector", headlight, true, typeof(Projector), typeof(HR_HeadlightProjector));
        Add<MirrorReflection>("Mirror");
        Obj("MirrorCamera", null, true, typeof(Camera), typeof(ReflectionCameraControl));
        Add<CarPostion>("CarPostion").obj = Place("CarPostionTarget", 3, 1, 2);
        Add<MoveScript>("Mover");
        Add<DashboardInside>("Dashboard").RCCController = fireTruck.GetComponent<RCC_CarControllerV3>();
        // Runs after all wiring, so any MainCamera, light or mirror field left empty gets its own
        // filler child.
        FillAll();
    }

    static GameObject Vehicle(string name, GameObject parent, float x)
    {
        // Each vehicle carries an RCC controller, a camera config and a Collider so it can enter
        // trigger zones.
        var vehicle = Obj(name, parent, true, typeof(RCC_CarControllerV3), typeof(RCC_CameraConfig), typeof(Collider));
        vehicle.transform.position = new Vector3(x, 0, 0);
        return vehicle;
    }

    static void Extinguisher(GameObject vehicle)
    {
        // Camera and hose particles start inactive; SprayWater switches the particles on.
        var controls = vehicle.AddComponent<FireExtinguisherControls>();
        controls.Cam = Obj("Cam", vehicle, false);
        controls.WaterHoseParticles = Obj("WaterHoseParticles", vehicle, false);
    }

    /// <summary>
    /// The start position lies at x = index × 10, z -10; for level 2 that is (20, 0, -10).
    /// isRccVehicle is the negation of helicopter, so exactly one of the two flags is set.
    /// </summary>
    static LevelInfo Level(int index, GameObject vehicle, bool helicopter, string help, string objective) => new LevelInfo
    {
        LevelItems = Obj("Level" + index + "Items"),
        Vehicle = vehicle,
        isPassengerHelicopter = helicopter,
        isRccVehicle = !helicopter,
        StartPosition = Place("Level" + index + "Start", index * 10, 0, -10).transform,
        HelpText = help,
        ObjectiveText = objective,
    };

    // Two passengers wait under their stop for the bus; their seats ride in the bus.
    static void Passengers(GameObject items, GameObject bus)
    {
        // A single door Animator on the bus is shared by pick-up and drop-off, so both handlers
        // drive the same door.
        var door = Obj("BusDoor", bus, true, typeof(Animator)).GetComponent<Animator>();
        var stop = Place("BusStop", 25, 0, -10);
        stop.transform.SetParent(items.transform);
        // Each passenger starts as a child of the stop, which is also its ParentDrop.
        // DestinationHandler.DoorClose counts a passenger as back when its parent is that
        // ParentDrop.
        var characters = Many(2, i => Obj("Passenger" + i, stop, true, typeof(Collider), typeof(MoveCharacter), typeof(NavMeshAgent), typeof(Animator)));
        for (int i = 0; i < characters.Length; i++)
        {
            // Obj first places each passenger at the stop's position. This then spreads them to x
            // 25 and 26 in world space.
            characters[i].transform.position = new Vector3(25 + i, 0, -10);
            characters[i].GetComponent<MoveCharacter>().ParentDrop = stop;
            characters[i].GetComponent<MoveCharacter>().speed = 1;
        }
        var pick = Add<PickHandler>("PickHandler", items);
        pick.Doors = new[] { door };
        pick.Characters = characters;
        // The seats are children of the bus, so they move with it and start at its position.
        pick.InPositions = Many(2, i => Obj("Seat" + i, bus));
        var drop = Add<DestinationHandler>("Destination", items);
        drop.Doors = new[] { door };
        drop.Characters = characters;
        // Out positions at x 30 and 31, paired by index with the characters as DestinationHandler
        // requires.
        drop.OutPositions = Many(2, i => Place("Out" + i, 30 + i, 0, -10));
    }

    static void Taxi()
    {
        var passengers = Many(2, i => Obj("TaxiPassenger" + i, null, true, typeof(Animator)).GetComponent<Animator>());
        // Both taxi passengers carry the "Passenger" tag.
        foreach (var passenger in passengers) passenger.gameObject.tag = "Passenger";
        var markers = Many(2, i => Place("Marker" + i, 5 + i, 0, 5));
        var car = Obj("TaxiCar", null, true, typeof(Animator)).GetComponent<Animator>();
        var stand = Add<LevelOneParking>("TaxiStand");
        stand.gPController = Obj("PickBar", stand.gameObject, true, typeof(Image));
        stand.PickScript = stand.gameObject.AddComponent<PickPassenger>();
        // PickPassenger is added disabled, so its OnEnable, which sets IsPassengerPicked and
        // resetPositions, runs only when LevelOneParking enables it.
        stand.PickScript.enabled = false;
        var door = Add<DoorOpening>("TaxiDoor");
        door.Passengers = passengers;
        door.PassengersPosition = markers;
        var drop = Add<PassengerDrop>("DropZone");
        drop.ParkingController = Obj("DropBar", drop.gameObject, true, typeof(Image));
        drop.Car = car;
        drop.BlackOut = Obj("BlackOut", drop.gameObject, false);
        drop.inactiveObjects = new[] { Obj("SeatedPassenger", drop.gameObject) };
        drop.activeObjects = new[] { Obj("LeavingPassenger", drop.gameObject, false) };
        var point = Add<DropPassenger>("DropPoint");
        point.Passengers = passengers;
        point.Car = car;
        point.PassengersPosition = markers;
        Add<MoneyHandler>("Money");
    }

    static GameObject RickShaw(string name, float x)
    {
        var rickShaw = Obj(name, null, true, typeof(RickShawController), typeof(Collider));
        rickShaw.transform.position = new Vector3(x, 0, 30);
        // Cargo is the rickshaw's first child because it is made before any filler. It holds two
        // groups of four pieces, from which a level's selectedAssetsIndex picks.
        var cargo = Obj("Cargo", rickShaw);
        foreach (var group in Many(2, g => Obj("Group" + g, cargo))) Many(4, i => Obj("Piece" + i, group));
        return rickShaw;
    }

    /// <summary>
    /// Each call makes a new GameSounds object; every builder calls it once, so each scene has
    /// exactly one.
    /// </summary>
    static SoundController Sounds() => Add<SoundController>("GameSounds");

    static void Ads() => Obj("AdInitializer", null, true, typeof(AdInitializerJS), typeof(AdCallingTestJS), typeof(AdService));

    static GameObject Lockable(string name, GameObject parent, params Type[] components)
    {
        var item = Obj(name, parent, true, components);
        Obj("Button", item);
        Obj("Lock", item);
        return item;
    }

    static GameObject Place(string name, float x, float y, float z)
    {
        var place = Obj(name);
        place.transform.position = new Vector3(x, y, z);
        return place;
    }

    /// <summary>
    /// make is called for 0 to count-1 in order, so objects, and the children they add to a parent,
    /// appear in index order.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    static T Add<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var go = new GameObject(name);
        // A missing parent makes a root object. Otherwise localPosition is zeroed, so the child
        // starts at its parent's position.
        if (parent)
        {
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = Vector3.zero;
        }
        foreach (var type in components) go.AddComponent(type);
        // Scenes are built while Engine's building flag is set, so Awake and OnEnable wait until
        // the build ends. An object made inactive here gets no Awake at load.
        go.SetActive(active);
        return go;
    }

    static void FillAll()
    {
        foreach (var root in Engine.Roots()) Fill(root);
    }

    // Each unset public object field gets a new child named after it, with the field's component.
    static void Fill(GameObject go)
    {
        // Every component's public instance fields are visited. Arrays, strings and numbers are
        // left as they are, so any array not wired by hand stays unset.
        foreach (var script in go.GetComponents<Component>())
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                // HideInInspector fields are skipped, like DestinationHandler.gpController, which
                // that script finds itself in Awake. So is any field already holding a live
                // object; a destroyed one counts as unset and is refilled.
                if (field.IsDefined(typeof(HideInInspector)) || field.GetValue(script) is UnityEngine.Object set && set) continue;
                // A Sprite is made as a bare object named after the field, not as a child.
                if (type == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
                else if (type == typeof(GameObject)) field.SetValue(script, Obj(field.Name, go));
                else if (type == typeof(Transform)) field.SetValue(script, Obj(field.Name, go).transform);
                else if (typeof(Component).IsAssignableFrom(type)) field.SetValue(script, Obj(field.Name, go).AddComponent(type));
            }
        // Children are filled after the object's own fields, so filler children made above are
        // filled in turn. childCount is re-read on each pass, so the new children are included.
        for (int i = 0; i < go.transform.childCount; i++) Fill(go.transform.GetChild(i).gameObject);
    }
}
