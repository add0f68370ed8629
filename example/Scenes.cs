// The game's scenes, built in code as Unity would load them from scene files: each is built inactive, wired as
// its scripts' fields and tag look-ups need, then activated. Art and sounds are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The scene being built. Make parents new objects under it, so each builder sets it first, and
    /// Build activates it only after every field is wired.
    /// </summary>
    static GameObject root;

    public static void Build (string name)
    {
        // The three mission names all build the same scene. An unknown name prints a notice and
        // activates nothing.
        if (name == "Menu")
            Menu();
        else if (name == "castle medieval env" || name == "LoadingScene" || name == "hintMode")
            Mission();
        else if (name == "Intro")
            Intro();
        else
        {
            Console.WriteLine("There is no scene named " + name + ".");
            return;
        }
        root.SetActive(true);
    }

    /// <summary>
    /// A null parent means the scene root, and a null tag keeps the object's default tag. Passing
    /// active false creates the object hidden.
    /// </summary>
    static GameObject Make (string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent((parent ?? root).transform);
        go.tag = tag ?? go.tag;
        go.SetActive(active);
        return go;
    }

    static T Add<T> (GameObject go) where T : Component
    {
        // Returns the component already on the object if there is one, so calling this twice on an
        // object never adds a second.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static GameObject At (GameObject go, float x, float y, float z)
    {
        // Sets the world position and returns the object, so calls can nest as in
        // Arm(At(Make(...))).
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A panel that slides on screen (position 0) and away (position 1), starting away.</summary>
    static AnimateTweenUsingPositionArray Panel (string name, GameObject go = null)
    {
        // Passing go reuses that object, and then name is not used. The panel starts at
        // positions[1], 1000 units down.
        var panel = Add<AnimateTweenUsingPositionArray>(go ?? Make(name));
        panel.positions = new[] { Vector3.zero, new Vector3(0, -1000, 0) };
        panel.transform.localPosition = panel.positions[1];
        return panel;
    }

    /// <summary>Fills each empty reference field with the scene's object of that name (any case), or a new one.</summary>
    static T Fill<T> (T script, params string[] skip) where T : Component
    {
        // Only touches public instance fields of UnityEngine.Object types that are still null and
        // not named in skip. Values set before Fill are therefore kept, which is why Fill runs
        // after the explicit wiring.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = f.FieldType;
            if (skip.Contains(f.Name) || f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type))
                continue;
            if (type == typeof(AudioClip))
            {
                // Sound fields get a new blank AudioClip named after the field.
                f.SetValue(script, new AudioClip(f.Name));
                continue;
            }
            // A case-insensitive name match anywhere in Engine.Objects wins, active or not.
            // Otherwise a new object named after the field is made under the root: a field
            // energyText finds or makes "energyText".
            GameObject go = Engine.Objects.FirstOrDefault(o => string.Equals(o.name, f.Name, StringComparison.OrdinalIgnoreCase)) ?? Make(f.Name);
            // GameObject and Transform fields take the object or its transform. Any other type
            // takes that component from the object, added if missing.
            f.SetValue(script, type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : (object)(go.GetComponent(type) ?? go.AddComponent(type)));
        }
        return script;
    }

    static AudioSource Sound (string name, string tag = null)
    {
        // The object is named after the sound and, when a tag is given, tagged with it, so tag
        // look-ups can find it.
        return Add<AudioSource>(Make(name, null, tag));
    }

    static void Menu ()
    {
        root = new GameObject("Menu");
        root.SetActive(false);
        var menu = Add<MainMenu>(Make("MainMenu"));
        menu.characters = new[] { Make("Character0"), Make("Character1"), Make("Character2", null, null, false) };
        menu.ModeObj = Make("ModeObj", null, null, false);
        menu.levels = Add<LevelButtonsInitializer>(Make("levels"));
        menu.levels.mainMenu = menu;
        // Fifteen locks, Lock1 to Lock15, sit under the levels object, so locks[i] guards level i
        // + 1.
        menu.levels.locks = Enumerable.Range(1, 15).Select(i => Make("Lock" + i, menu.levels.gameObject)).ToArray();
        var store = Add<NewStoreScript>(menu.StorePrefab = Make("StorePrefab"));
        // Four labels, Item1 to Item4, sit under the store, one per store item.
        store.itemStates = Enumerable.Range(1, 4).Select(i => Add<TextMesh>(Make("Item" + i, store.gameObject))).ToArray();
        store.inAppPanel = Make("inAppPanel", store.gameObject, null, false);
        menu.StoreScreen = Make("StoreScreen");
        // The store screen is turned 180 degrees about z.
        menu.StoreScreen.transform.localEulerAngles = new Vector3(0, 0, 180);
        Add<tk2dUIScrollableArea>(Make("StoreScroll", menu.StoreScreen));
        var iap = Add<IAPScreenManager>((menu.IAPScreen = Panel("IAPScreen")).gameObject);
        iap.mainMenu = menu;
        iap.cashPanel = Make("cashPanel", iap.gameObject, null, false);
        // Each name must be a public field of MainMenu; otherwise GetField returns null and
        // SetValue throws. Every panel starts away.
        foreach (string panel in new[] { "BackButton", "Energy", "LevelsMain", "LevelScreen", "RiotLevelScreen", "RateUs", "LevelUp", "select" })
            typeof(MainMenu).GetField(panel).SetValue(menu, Panel(panel));
        menu.mEnergyBar = Fill(Add<EnergyBar>(Make("EnergyBar")));
        menu.player = Make("MenuPlayer");
        var walker = Add<Controller3DExample1>(menu.player);
        // The menu player starts at local (0, 0, -5), and outsidePosition holds that same point.
        walker.outsidePosition = walker.transform.localPosition = new Vector3(0, 0, -5);
        // anim and playerAnim share one Animator.
        menu.anim = menu.playerAnim = Add<Animator>(menu.player);
        Add<EnterExitDoor>(Make("DoorTrigger", menu.player)).overrideMovement = true;
        menu.fadeOverlay = Add<CameraFade>(Make("fadeOverlay"));
        // Runs last, so every field set above is kept and only the remaining empty ones are
        // filled.
        Fill(menu);
    }

    static WeaponCollisionCheck Weapon (string name, GameObject owner, bool active = true)
    {
        var weapon = Add<WeaponCollisionCheck>(Make(name, owner, null, active));
        // The hit collider starts disabled.
        Add<BoxCollider>(weapon.gameObject).enabled = false;
        Add<Rigidbody>(weapon.gameObject);
        // self is the owner's collider, so Arm must add the CharacterController or BoxCollider
        // before it makes weapons.
        weapon.self = owner.GetComponent<Collider>();
        weapon.bloodSplat = (GameObject)Resources.Load("bloodSplat");
        return weapon;
    }

    /// <summary>A fighter's kit: the player's or an enemy's, with a sword and a leg that hit.</summary>
    static GameObject Arm (GameObject go, bool isPlayer)
    {
        Add<Animator>(go);
        Add<NavMeshAgent>(go);
        Add<HealthController>(go);
        if (isPlayer)
            Add<CharacterController>(go);
        else
        {
            Add<BoxCollider>(go);
            Add<AIController>(go);
            Add<EnemyPetrol>(go);
            Add<MoveToIdlePosition>(go).enabled = false;
        }
        var events = Add<AttackAnimationEventReciever>(go);
        events.isPlayer = isPlayer;
        // Weapons are named after their owner, such as Enemy1Sword and Enemy1Leg, and are made as
        // the owner's children.
        events.weapon = Weapon(go.name + "Sword", go);
        events.LegWeapon = Weapon(go.name + "Leg", go);
        if (isPlayer)
            events.sword2 = Weapon("Sword2", go);
        // sword2 is skipped so that enemies keep it null instead of Fill making an object named
        // sword2.
        Fill(events, "sword2");
        return go;
    }

    static void Mission ()
    {
        root = new GameObject("Mission");
        root.SetActive(false);
        var hud = Add<HudScript>(Make("HUDCamera"));

        var setup = Make("playerSetup", null, Constants.TAG_PLAYER_POSITION);
        // SelectedPlayer 0 makes Indian_fighter the active player and Fighter the hidden other
        // one; any other value swaps them. Both carry the Player tag.
        bool indian = Constants.SelectedPlayer == 0;
        var other = Make(indian ? "Fighter" : "Indian_fighter", setup, Constants.TANK3D_TAG_PLAYER, false);
        var player = Make(indian ? "Indian_fighter" : "Fighter", setup, Constants.TANK3D_TAG_PLAYER);
        foreach (var f in new[] { other, player })
        {
            // Each fighter gets two hidden children, GameObject0 and GameObject1.
            Make("GameObject0", f, null, false);
            Make("GameObject1", f, null, false);
        }
        // Controller3DExample is added after Arm, and the player's HealthController reports hits
        // to this HUD.
        Add<Controller3DExample>(Arm(player, true)).GetComponent<HealthController>().hud = hud;
        var events = player.GetComponent<AttackAnimationEventReciever>();
        // The weapon collider handler covers both the main sword and the second sword.
        Add<weaponColliderHandler>(player).weapons = new[] { events.weapon.gameObject, events.sword2.gameObject };
        hud.person_cap_mesh = Add<SkinnedMeshRenderer>(Make("cap", player));
        hud.person_body_mesh = Add<SkinnedMeshRenderer>(Make("body", player));

        var spawn = Add<StickManSpawnManager>(Make("spawnManager"));
        // Enemy1 stands active at z 5 under the root. Enemy2 and the prisoner start hidden under
        // the spawn manager, which holds them as its enemies.
        var enemy1 = Arm(At(Make("Enemy1", null, Constants.TANK3D_TAG_ENEMY), 0, 0, 5), false);
        var enemy2 = Arm(At(Make("Enemy2", spawn.gameObject, Constants.TANK3D_TAG_ENEMY, false), -5, 0, 10), false);
        var prisoner = Arm(At(Make("Prisoner", spawn.gameObject, Constants.TANK3D_TAG_ENEMY, false), 5, 0, 10), false);
        prisoner.GetComponent<AIController>().is_prisoner = true;
        spawn.enemies = new[] { enemy2, prisoner };
        Add<stopEnemyAnim>(enemy2);

        var joystick = Add<CNJoystick>(Make("Joystick"));
        var camera = Make("Camera");
        Add<CameraFollowExample>(camera);
        Add<Swipe>(camera);
        var missionScreen = Panel("MissionScreen");
        var hudItems = Make("hudItems");
        // healthPlayerImage is assigned inside the call, and the background object becomes its
        // child.
        Make("Healthbar-bg_indian", hud.healthPlayerImage = Make("healthPlayerImage"));
        hud.playerSetup = setup;
        hud.spawnManager = spawn;
        hud.levelFailComplete = Make("levelFailComplete", null, null, false);
        hud.pausePanel = Make("pausePanel", null, null, false);
        hud.SuperMove = Make("SuperMoveButton", null, null, false);
        Make("HandAnim", null, null, false);
        foreach (string panel in new[] { "RateUs", "LevelUp", "EquipPanel" })
            typeof(HudScript).GetField(panel).SetValue(hud, Panel(panel));
        // player and the two camera effects stay null; every other empty field is filled.
        Fill(hud, "player", "cameraEffect", "cameraEffect2");

        // Each door object is tagged with its own name and given a Rigidbody.
        foreach (string tag in new[] { "Level4Door", "MainControlDoors", "LockedDoor" })
            Add<Rigidbody>(Make(tag, null, tag));
        foreach (string tag in new[] { "JailDoorSound", "BgMusic2", "WrongPassword", "CorrectPassword", "FileCutSound", "FadeSound" })
            Sound(tag, tag);
        Add<BoxCollider>(Make("ComputerRoom", null, "ComputerRoom"));
        // Two laser fences, at x 5 and x 50, share the LaserFence tag and have their renderers
        // off.
        foreach (int x in new[] { 5, 50 })
            Add<MeshRenderer>(At(Make("LaserFence" + x, null, "LaserFence"), x, 0, 0)).enabled = false;
        At(Make("Checkpoint", null, Constants.TANK3D_TAG_ESCAPE_CHECKPOINT), 0, 0, 30);
        foreach (var kind in new[] { Bonus.Kind.Cash, Bonus.Kind.Health, Bonus.Kind.Time })
        {
            // Names come from the kind, such as CashBonus, and only the cash bonus gets a tag.
            var bonus = Add<Bonus>(Make(kind + "Bonus", null, kind == Bonus.Kind.Cash ? "CashBonus" : null));
            Add<BoxCollider>(bonus.gameObject).isTrigger = true;
            // The time bonus is worth 15, health 20 and cash 10.
            bonus.value = kind == Bonus.Kind.Time ? 15 : kind == Bonus.Kind.Health ? 20 : 10;
            bonus.kind = kind;
            bonus.hud = hud;
        }

        var hints = Add<HintsSerialActivation>(Make("Hints"));
        // Hint0 sits at x 10 and Hint1 at x 20, and only the first is marked active.
        hints.Hints = new[] { At(Make("Hint0"), 10, 0, 0), At(Make("Hint1"), 20, 0, 0) };
        Add<HintDesc>(hints.Hints[0]).IsAcTive = true;
        Add<HintDesc>(hints.Hints[1]);
        var arrow = Add<NewGuidingArrow>(Make("GuidingArrow", player));
        // The arrow uses the player's NavMeshAgent, which Arm added, and tracks playerSetup rather
        // than the fighter itself.
        arrow.agent = player.GetComponent<NavMeshAgent>();
        arrow.HintsPos = hints;
        arrow.arrowSprite = Add<MeshRenderer>(arrow.gameObject);
        arrow.player = setup;
        arrow.ArrowColor = Color.black;

        var tutorial = Add<tutorialScripts>(Make("tutorial"));
        tutorial.Hud = hud;
        tutorial.Enemy1 = enemy1;
        Add<TextMesh>(tutorial.TutorialMsg = Make("TutorialMsg"));
        Fill(tutorial);

        var password = Add<passwordpanel>(Make("PasswordPanel"));
        // Unlike the other panels, the password panel is moved back to position 0, so it starts on
        // screen.
        Panel(null, password.gameObject).transform.localPosition = Vector3.zero;
        password.currentHint = hints;
        password.hud = hud;
        password.Correct = Add<TextMesh>(Make("Correct", password.gameObject, null, false));
        password.Wrong = Add<TextMesh>(Make("Wrong", password.gameObject, null, false));
        Fill(password);
        // Ten buttons named 0 to 9 each get the panel's Password value as it stands after Fill.
        for (int i = 0; i < 10; i++)
            Add<passwordButton>(Make(i.ToString(), password.gameObject)).Password = password.Password;

        // BribedSoldier stays null. BribeText, found or made by Fill, is then hidden.
        var shout = Fill(Add<shoutScript>(Make("shoutScript")), "BribedSoldier");
        shout.BribeText.SetActive(false);
        var talk = Add<conversationscript>(Make("conversation"));
        // The conversation panel starts away.
        Panel(null, talk.gameObject);
        talk.obj = shout;
        talk.Message = "Bribe the guard to pass.";
        talk.textmesh = Add<TextMesh>(Make("ConversationText", talk.gameObject));
        Fill(talk);

        var gas = Add<gasCylinderScript>(Make("gasCylinderScript"));
        Add<AudioSource>(gas.gameObject);
        gas.GasCylinder = (GameObject)Resources.Load("GasCylinder");
        gas.Player = player;
        gas.timePanel = Make("gasTimePanel", null, null, false);
        Fill(gas);

        var door = Make("doorCut");
        Add<level1doorcut>(door);
        Add<HingeJoint>(door);
        Add<BoxCollider>(door);
        Add<BoxCollider>(Make("File", null, Constants.TANK3D_TAG_File));

        var tunnel = Add<tunnelpassgae>(Make("tunnel"));
        Add<BoxCollider>(tunnel.gameObject).isTrigger = true;
        // The tunnel's end lies 20 units ahead in z, and its fade sprite starts hidden.
        tunnel.end_position_offset = new Vector3(0, 0, 20);
        Add<tk2dSprite>(tunnel.fadeIn = Make("fadeIn", null, null, false));

        var key = Add<keyPopup>(Make("keyPopup"));
        Add<BoxCollider>(key.gameObject).isTrigger = true;
        key.msgLevel = 6;
        key.msg = "Find the key to open the door.";
        key.keymsg = Add<TextMesh>(Make("keymsg", null, null, false));
        key.HandAnim = Make("keyHandAnim", null, null, false);
        Fill(key);

        var lava = Make("Lava");
        Add<lavaActivatn>(lava).level = 3;
        Add<AudioSource>(lava);
        Add<BoxCollider>(lava).enabled = false;
        var intro = Add<mainCameraActivation>(Make("mainCameraActivation"));
        Add<Animator>(intro.gameObject);
        Add<AudioSource>(intro.gameObject);
        intro.HUDCamera = hud.gameObject;
        intro.missonScreen = missionScreen.gameObject;
        Fill(intro);
        Add<followObject>(Make("followObject")).player = player;
        var stop = Add<stopAnim>(Make("stopAnim"));
        stop.player = player;
        Add<BoxCollider>(stop.gameObject).isTrigger = true;

        var spikes = Add<spike_tiles>(Make("spikes"));
        Add<BoxCollider>(spikes.gameObject).isTrigger = true;
        spikes.tween_value_down = -1;
        spikes.up_time = spikes.down_time = 2;
        spikes.damage_cost = 20;

        var cine = Add<Cameracinematics>(Make("Cameracinematics"));
        cine.animator = Add<Animator>(cine.gameObject);
        cine.TutorialScriptObject = tutorial.gameObject;
        cine.EnemySpawnManager = spawn.gameObject;
        Fill(cine);
        // CameraAdjust is filled first and then given a trigger collider.
        Add<BoxCollider>(Fill(Add<CameraAdjust>(Make("CameraAdjust"))).gameObject).isTrigger = true;

        var follow = Add<Follow>(Make("Follow"));
        // Follow tracks playerSetup with a lerp factor of 0.1, and target is left null.
        follow.player = setup;
        follow.lerpFactor = 0.1f;
        Fill(follow, "target");
        Add<follow_new>(Make("FollowCamera")).target = player.transform;
        Add<temp_follow>(Make("tempFollow", Make("tempFollowParent")));
        // The rotation goes on the parent, so pointToCamera starts turned 45 degrees about y.
        Add<pointToCamera>(Make("pointToCamera", Make("pointParent"))).transform.parent.Rotate(0, 45, 0);
        Add<maintainLocalScale>(Make("maintainLocalScale"));
        var move = Add<moveTo>(Make("moveTo"));
        Add<NavMeshAgent>(move.gameObject);
        // goal comes from Fill and is then placed at x 10.
        Fill(move).goal.position = new Vector3(10, 0, 0);

        var combo = Add<enableCombo>(Make("enableCombo"));
        combo.comboLevel = 2;
        combo.FirstSword = events.weapon.gameObject;
        combo.SecondSword = events.sword2.gameObject;
        Fill(combo);
        var colliders = Add<ColliderScript>(Make("ColliderScript"));
        foreach (int n in new[] { 2, 3, 4 })
            typeof(ColliderScript).GetField("lvl" + n + "Collider").SetValue(colliders, Make("lvl" + n + "Collider", null, null, false));
        Fill(Add<supermoveintroduction>(Make("supermoveintroduction")));
        // The escape point starts hidden.
        Add<level7EscapePoint>(Make("level7EscapePoint")).EscapePoint = Make("EscapePoint", null, null, false);
        Add<doorslidingscript>(At(Make("slidingDoor"), 0, 0, 20));
        var skull = Add<skulleyeanimat>(Make("skull"));
        skull.waittime = 1;
        Fill(skull);
        Fill(Add<winAudio>(Make("winAudio")));
        Add<princessSpawnManager>(Make("princessSpawnManager"));
        Add<riotModeWeaponHiding>(Make("riotModeWeaponHiding"));
        Add<BoxCollider>(Add<doorOpen>(Make("doorOpen")).gameObject).isTrigger = true;
    }

    static void Intro ()
    {
        root = new GameObject("Intro");
        root.SetActive(false);
        var cinematics = Add<Cinematics>(Make("Cinematics"));
        cinematics.fadeoverlay = Add<CameraFade>(Make("fadeoverlay"));
        cinematics.starttime = 3;
        cinematics.sceneSwitch = true;
    }
}

/// <summary>The host's touch input: a swipe turns the camera by the given degrees.</summary>
public class Swipe : MonoBehaviour
{
    /// <summary>
    /// Rotates about its own y axis on top of the current turn, so two swipes of 30 give 60.
    /// </summary>
    void OnSwipe (float degrees)
    {
        transform.Rotate(0, degrees, 0);
    }
}
