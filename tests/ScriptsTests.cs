/*
 * Scenario tests for the game's scripts. Each fact starts a mission or loads a scene, drives it
 * with string commands passed to Do, and asserts on health, shown objects, UI text, stored
 * preferences and the printed log. A command starts with a verb (tap, hit, touch, wait or load),
 * followed by object names and, for tap, a method name. Static settings such as Constants fields
 * and PreferenceManager values are written before Mission or load, and the facts then check how
 * the scene reacted to them. Most facts end by requiring Engine.Errors to be empty, so a logged
 * error fails a scenario even when every other check passes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptsTests : Play
{
    /// <summary>
    /// Reads the health field of the named object's HealthController. Facts expect 100 at the start
    /// and 10 less for each landed hit, so two sword hits on Prisoner leave 80.
    /// </summary>
    static float Hp (string name) { return Get<HealthController>(name).health; }
    /// <summary>
    /// Calls Get on every access instead of caching, so each check reads the joystick at that
    /// moment, including after a scene load.
    /// </summary>
    static CNJoystick Stick { get { return Get<CNJoystick>("Joystick"); } }

    [Fact]
    public void Tutorial ()
    {
        Mission(1);
        // Mission 1 opens on the camera tutorial, and the joystick stays disabled until the player
        // swipes.
        Assert.True(Stick.Disabled && Shown("CameraMovementTutorial"));
        // A swipe on Camera plus 0.2 s must hide the camera tutorial and release the joystick.
        Do("tap Camera OnSwipe 100", "wait 0.2");
        Assert.False(Shown("CameraMovementTutorial") || Stick.Disabled);
        Assert.Equal("Use JoyStick to move forward.", Text("TutorialMsg"));
        // The 2.1 s wait lets the message switch to the attack prompt. The joystick stays disabled
        // while the attack button is up.
        Do("tap tutorial EnemyKillTutorial1", "wait 2.1");
        Assert.Equal("Tap on attack button to kill \n the guard.", Text("TutorialMsg"));
        Assert.True(Shown("AttackButton") && Stick.Disabled);
        Do("tap Indian_fighter OnWeaponAttackStart");
        // Ten identical sword hits on Enemy1 finish the guard, which hides the attack button.
        Do(Enumerable.Repeat("hit Indian_fighterSword Enemy1", 10).ToArray());
        Assert.False(Shown("AttackButton"));
        // After 3.1 s the tutorial must store escape level 2 and set the menuFromTutorial flag.
        Do("wait 3.1");
        Assert.Equal(2, PreferenceManager.getEscapeLevel());
        Assert.True(Constants.menuFromTutorial);
        Do("tap tutorial JumpTutorial");
        Assert.True(Shown("JumpButton") && Shown("JumpTut"));
        Assert.Equal("Tap on Jump Button \n to Jump.", Text("TutorialMsg"));
        Do("tap tutorial JumpTutorialEnd");
        Assert.False(Shown("TutorialMsg") || Shown("JumpTut"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Combat ()
    {
        Mission(2);
        // The hits from Indian_fighterSword and Sword2 each take 10 from Prisoner: 100 - 20 = 80.
        Do("tap HUDCamera onMissionContinuePressed", "tap Indian_fighter OnWeaponAttackStart", "hit Indian_fighterSword Prisoner", "hit Sword2 Prisoner");
        // Starting the attack clears the global AttackEnabled flag. It must only be back on after
        // the 3 s wait near the end.
        Assert.False(Constants.AttackEnabled);
        Assert.Equal(80, Hp("Prisoner"));
        Assert.Contains(Engine.Objects, o => o.name.StartsWith("bloodSplat("));
        Assert.True(Get<AudioSource>("BgMusic2").isPlaying);
        Do("wait 1");
        // One second later Enemy2 is chasing and stands between 6 and 8 units from the origin.
        Assert.True(Get<AIController>("Enemy2").isNeedToChase);
        Assert.InRange(Obj("Enemy2").transform.position.magnitude, 6, 8);
        // Only the leg hit counts here, so Enemy2 drops from 100 to 90.
        Do("tap Indian_fighter OnWeaponAttackEnd", "tap Indian_fighter OnKickAttackStart", "hit Indian_fighterLeg Enemy2");
        Assert.Equal(90, Hp("Enemy2"));
        // Enemy2 has to start its own weapon attack before its sword can take 10 from the player.
        Do("tap Enemy2 OnWeaponAttackStart", "hit Enemy2Sword Indian_fighter");
        Assert.Equal(90, Hp("Indian_fighter"));
        // Down-defence plus disable_weapon_collider must switch off both sword colliders. Ending
        // defence switches the player's sword back on.
        Do("tap Indian_fighter OnDownDefenseStart", "tap Indian_fighter disable_weapon_collider");
        Assert.False(Get<Collider>("Indian_fighterSword").enabled || Get<Collider>("Sword2").enabled);
        Do("tap Indian_fighter OnDownDefenseEnd");
        Assert.True(Get<Collider>("Indian_fighterSword").enabled);
        Do("wait 3");
        Assert.True(Constants.AttackEnabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WeaponsHurtOnlyWhenArmed ()
    {
        Mission(2);
        // Enabling the collider alone is not enough. Without OnWeaponAttackStart the hit leaves
        // Enemy2 at 100.
        Do("tap HUDCamera onMissionContinuePressed", "tap Indian_fighter enable_weapon_collider", "hit Indian_fighterSword Enemy2");
        Assert.Equal(100, Hp("Enemy2"));
        // When the sword hits its own wielder, the only result is a "do not touch" line in
        // Printed.
        Do("tap Indian_fighter OnWeaponAttackStart", "hit Indian_fighterSword Indian_fighter");
        Assert.Contains("Indian_fighterSword and Indian_fighter do not touch", Printed);
        // Neither ending defence nor forcing canHit to true lets Enemy2's sword hurt anyone, so
        // both targets stay at 100.
        Do("tap Enemy2 OnDownDefenseEnd", "hit Enemy2Sword Indian_fighter");
        Get<WeaponCollisionCheck>("Enemy2Sword").canHit = true;
        Do("hit Enemy2Sword Indian_fighter", "hit Enemy2Sword Prisoner");
        Assert.Equal(100, Hp("Indian_fighter"));
        Assert.Equal(100, Hp("Prisoner"));
        // With defence and the attack both started, each sword hit takes 10, leaving both targets
        // at 90.
        Do("tap Enemy2 OnDownDefenseStart", "tap Enemy2 OnWeaponAttackStart", "hit Enemy2Sword Prisoner", "hit Enemy2Sword Indian_fighter");
        Assert.Equal(90, Hp("Prisoner"));
        Assert.Equal(90, Hp("Indian_fighter"));
        // The kick lands once while the kick attack is active. After OnKickAttackEnd the second
        // leg hit only prints "do not touch", so health ends at 80, not 70.
        Do("tap Enemy2 OnWeaponAttackEnd", "tap Enemy2 OnKickAttackStart", "hit Enemy2Leg Indian_fighter", "tap Enemy2 OnKickAttackEnd", "hit Enemy2Leg Indian_fighter");
        Assert.Equal(80, Hp("Indian_fighter"));
        Assert.Contains("Enemy2Leg and Indian_fighter do not touch", Printed);
    }

    [Fact]
    public void GuidingArrow ()
    {
        Mission(2);
        // After 0.2 s the arrow faces 90 degrees around y, and the checkpoint is still inactive.
        Do("wait 0.2");
        Assert.Equal(90, Obj("GuidingArrow").transform.eulerAngles.y, 1);
        Assert.False(Obj("Checkpoint").activeSelf);
        // The player's position is set directly. At x = 5 the arrow must be tinted with a red
        // channel of 1.275 (to two places) and full alpha.
        Obj("Indian_fighter").transform.position = new Vector3(5, 0, 0);
        Do("wait 0.1");
        Assert.Equal(1.275f, Get<MeshRenderer>("GuidingArrow").material.color.r, 2);
        Assert.Equal(1, Get<MeshRenderer>("GuidingArrow").material.color.a);
        // At x = 22.4 the arrow turns to 270 degrees.
        Obj("Indian_fighter").transform.position = new Vector3(22.4f, 0, 0);
        Do("wait 0.1");
        Assert.Equal(270, Obj("GuidingArrow").transform.eulerAngles.y, 1);
        // Turning Hint0 off must reveal the checkpoint and point the arrow at 323.3 degrees.
        Get<HintDesc>("Hint0").IsAcTive = false;
        Do("wait 0.1");
        Assert.True(Shown("Checkpoint"));
        Assert.Equal(323.3f, Obj("GuidingArrow").transform.eulerAngles.y, 1);
        // disablePlayer hides Indian_fighter.
        Do("tap GuidingArrow disablePlayer");
        Assert.False(Shown("Indian_fighter"));
        // Reloading the castle scene with level 21 selected must leave the arrow hidden.
        Constants.Selected_Level = 21;
        Do("load castle medieval env", "wait 0.2");
        Assert.False(Shown("GuidingArrow"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Password ()
    {
        // Escape level 2 is stored first. The correct code must raise it to 3 once the 2.1 s of
        // waits below have passed.
        PreferenceManager.setEscapeLevel(2);
        Mission(2);
        // Pauses via the panel, then enters 4, 7, 2, 1, the code CheckPassword accepts.
        Do("tap PasswordPanel PauseGame", "tap 4 OnNumberPressed", "tap 7 OnNumberPressed", "tap 2 OnNumberPressed", "tap 1 OnNumberPressed");
        Do("tap PasswordPanel CheckPassword");
        Assert.True(Shown("Correct"));
        // A correct code sets the time scale back to 1, switches off the ComputerRoom collider and
        // hides both laser fences.
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("[Sound] CorrectPassword plays", Printed);
        Assert.False(Get<BoxCollider>("ComputerRoom").enabled || Shown("LaserFence5") || Shown("LaserFence50"));
        // After 1.6 s the Correct mark is gone, the panel is parked at y = -1000 and the hint
        // sequence is on hint 1.
        Do("wait 1.6");
        Assert.False(Shown("Correct"));
        Assert.Equal(new Vector3(0, -1000, 0), Obj("PasswordPanel").transform.localPosition);
        Assert.Equal(1, Get<HintsSerialActivation>("Hints").currentHintnumber);
        Do("wait 0.5");
        Assert.Equal(3, PreferenceManager.getEscapeLevel());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PasswordEntryRules ()
    {
        Mission(2);
        // Pressing back on an empty entry keeps it empty.
        Do("tap PasswordPanel PauseGame", "tap PasswordPanel OnBackPressed");
        Assert.Equal("", Text("Password"));
        // Five digits are pressed but only four are kept, giving 4722. Back then removes the last
        // digit.
        Do("tap 4 OnNumberPressed", "tap 7 OnNumberPressed", "tap 2 OnNumberPressed", "tap 2 OnNumberPressed", "tap 1 OnNumberPressed");
        Assert.Equal("4722", Text("Password"));
        Do("tap PasswordPanel OnBackPressed");
        Assert.Equal("472", Text("Password"));
        // 472 plus 8 gives 4728, which is wrong: Wrong shows, the fence stays, and after 0.6 s the
        // game is still paused at time scale 0.
        Do("tap 8 OnNumberPressed", "tap PasswordPanel CheckPassword");
        Assert.True(Shown("Wrong") && Shown("LaserFence5"));
        Assert.Contains("[Sound] WrongPassword plays", Printed);
        Do("wait 0.6");
        Assert.False(Shown("Wrong") || Shown("Correct"));
        Assert.Equal(0, Time.timeScale);
        // Leaving the panel clears the entry, unpauses and parks the panel at y = -1000. The
        // escape level stays at 1.
        Do("tap PasswordPanel BackFromPanel", "wait 0.6");
        Assert.Equal("", Text("Password"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new Vector3(0, -1000, 0), Obj("PasswordPanel").transform.localPosition);
        Assert.Equal(1, PreferenceManager.getEscapeLevel());
    }

    [Fact]
    public void Conversation ()
    {
        Mission(2);
        // After 1.1 s only the first letter shows, and 5 s more complete the sentence. The
        // joystick is disabled meanwhile.
        Do("tap conversation StartConversation", "wait 1.1");
        Assert.True(Stick.Disabled);
        Assert.Equal("B", Text("ConversationText"));
        Do("wait 5");
        Assert.Equal("Bribe the guard to pass.", Text("ConversationText"));
        Assert.Equal(Vector3.zero, Obj("conversation").transform.localPosition);
        // ResumeGame frees the locked door's rigidbody and keeps Controller3DExample off. After
        // 2.1 s playerSetup is at x = 140 and both control and the joystick are back.
        Do("tap conversation ResumeGame");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("LockedDoor").constraints);
        Assert.False(Get<Controller3DExample>("Indian_fighter").enabled);
        Do("wait 2.1");
        Assert.Equal(140, Obj("playerSetup").transform.localPosition.x, 1);
        Assert.True(Get<Controller3DExample>("Indian_fighter").enabled);
        Assert.False(Stick.Disabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GasCylinder ()
    {
        Mission(2);
        // Using the cylinder hides its sprite and starts a 10-second countdown in Remtime.
        Do("tap HUDCamera onMissionContinuePressed", "tap gasCylinderScript UseCylinder");
        Assert.True(Shown("gasTimePanel"));
        Assert.False(Shown("CylinderSprite"));
        Assert.Equal("10", Text("Remtime"));
        // At 10.5 s the count reads 0 but Enemy2 is still unharmed. One more second leaves Enemy2
        // and Prisoner both at 0, checked through their sum.
        Do("wait 10.5");
        Assert.Equal("0", Text("Remtime"));
        Assert.Equal(100, Hp("Enemy2"));
        Do("wait 1");
        Assert.Equal(0, Hp("Enemy2") + Hp("Prisoner"));
        Assert.False(Shown("gasCylinderScript") || Shown("gasTimePanel"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Bribe ()
    {
        // Cash of exactly 50 is enough. The bribe takes all 50 and hides the prompt, and
        // MoveToIdlePosition replaces Enemy2's chase and patrol scripts.
        PreferenceManager.setPlayerCash(50);
        Mission(2);
        Do("tap HUDCamera onMissionContinuePressed", "tap shoutScript OnShoutPressed");
        Assert.Equal(0, PreferenceManager.getPlayerCash());
        Assert.False(Shown("shoutScript"));
        Assert.False(Get<AIController>("Enemy2").enabled || Get<EnemyPetrol>("Enemy2").enabled);
        Assert.True(Get<MoveToIdlePosition>("Enemy2").enabled);
        // Four seconds bring Enemy2 exactly onto the Position object.
        Do("wait 4");
        Assert.Equal(Obj("Position").transform.position, Obj("Enemy2").transform.position);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BribeWithTooLittleCash ()
    {
        // At 49, one short of the 50 spent above, the bribe fails: BribeText shows for under 2 s,
        // Enemy2 keeps its AI and the cash is kept.
        PreferenceManager.setPlayerCash(49);
        Mission(2);
        Do("tap HUDCamera onMissionContinuePressed", "tap shoutScript OnShoutPressed");
        Assert.True(Shown("BribeText") && Shown("shoutScript") && Get<AIController>("Enemy2").enabled);
        Do("wait 2");
        Assert.False(Shown("BribeText"));
        Assert.Equal(49, PreferenceManager.getPlayerCash());
    }

    [Fact]
    public void DoorCut ()
    {
        Mission(2);
        // Two file hits with two cuts remaining must spawn two fire effects, yet lower the counter
        // only to 1 and play the cut sound once.
        Constants.FileCutRemains = 2;
        Do("hit doorCut File", "hit doorCut File");
        Assert.Equal(2, Engine.Objects.Count(o => o.name.StartsWith("particleEffects/Fire_01(")));
        Assert.Equal(1, Constants.FileCutRemains);
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("[Sound] FileCutSound plays"));
        // The door's HingeJoint must be gone after the cut, and the File object is hidden 2 s
        // later.
        Assert.True(Get<HingeJoint>("doorCut") == null);
        Do("wait 2");
        Assert.False(Shown("File"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Tunnel ()
    {
        Mission(2);
        // Touching the tunnel moves playerSetup to z = 20, shows the fade and plays its sound
        // while the NavMeshAgent is off.
        Do("touch tunnel Indian_fighter");
        Assert.Equal(new Vector3(0, 0, 20), Obj("playerSetup").transform.position);
        Assert.True(Shown("fadeIn"));
        Assert.False(Get<NavMeshAgent>("Indian_fighter").enabled);
        Assert.Contains("[Sound] FadeSound plays", Printed);
        // By 0.4 s the agent is on again with the player at z = 20, and the fade is gone after a
        // further 11 s.
        Do("wait 0.4");
        Assert.True(Get<NavMeshAgent>("Indian_fighter").enabled);
        Assert.Equal(new Vector3(0, 0, 20), Obj("Indian_fighter").transform.position);
        Do("wait 11");
        Assert.False(Shown("fadeIn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void KeyPopup ()
    {
        // The key trigger's message and hand animation both disappear within 5 s.
        Mission(6);
        Do("touch keyPopup Indian_fighter");
        Assert.True(Shown("keymsg") && Shown("keyHandAnim"));
        Assert.Equal("Find the key to open the door.", Text("keymsg"));
        Do("wait 5");
        Assert.False(Shown("keymsg") || Shown("keyHandAnim"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Level3IntroCamera ()
    {
        // Mission 3 starts on an intro follow: the HUD is hidden and the thirdlvlfollow animator
        // flag is set.
        Mission(3);
        Assert.False(Shown("HUDCamera"));
        Assert.Equal(true, Get<Animator>("Indian_fighter").Parameters["thirdlvlfollow"]);
        // mainCameraActivate starts the mission, shows the HUD and Enemy2 and enables the lava
        // audio. HUD items and the joystick follow within 0.6 s.
        Do("tap mainCameraActivation mainCameraActivate");
        Assert.True(Get<HudScript>("HUDCamera").missionStarted && Shown("HUDCamera") && Shown("Enemy2"));
        Assert.True(Get<AudioSource>("Lava").enabled);
        Do("wait 0.6");
        Assert.True(Shown("hudItems") && !Stick.Disabled);
        // Touching stopAnim clears thirdlvlfollow.
        Do("touch stopAnim Indian_fighter");
        Assert.Equal(false, Get<Animator>("Indian_fighter").Parameters["thirdlvlfollow"]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Spikes ()
    {
        Mission(2);
        // The spikes sit at y = -1 after 1.1 s and are back at 0 by 3.1 s. Touching them takes 10
        // from the player.
        Do("wait 1.1");
        Assert.Equal(-1, Obj("spikes").transform.localPosition.y, 2);
        Do("wait 2");
        Assert.Equal(0, Obj("spikes").transform.localPosition.y, 2);
        Do("touch spikes Indian_fighter");
        Assert.Equal(90, Hp("Indian_fighter"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TutorialCinematic ()
    {
        // Loading with level 2 selected shows the cinematic first, with the gameplay objects
        // hidden.
        Constants.Selected_Level = 2;
        Do("load castle medieval env");
        Assert.True(Shown("CineObjects"));
        Assert.False(Shown("tutorial") || Shown("spawnManager") || Shown("Tutcamera") || Shown("MissionScreen"));
        // With "to" set to 180 degrees, the CameraAdjust touch and 4 s of waits must set CineStart
        // and leave "from" between 85 and 95 degrees.
        Obj("to").transform.eulerAngles = new Vector3(0, 180, 0);
        Do("wait 2", "touch CameraAdjust Indian_fighter", "wait 2");
        Assert.Equal(true, Get<Animator>("Cameracinematics").Parameters["CineStart"]);
        Assert.InRange(Obj("from").transform.eulerAngles.y, 85, 95);
        // loadGamePlayScene swaps the cinematic objects for the gameplay ones.
        Do("tap Cameracinematics loadGamePlayScene");
        Assert.True(Shown("tutorial") && Shown("spawnManager") && Shown("Tutcamera") && Shown("MissionScreen"));
        Assert.False(Shown("CineObjects"));
        // A second load skips the cinematic and shows the mission screen directly.
        Do("load castle medieval env");
        Assert.False(Shown("CineObjects"));
        Assert.True(Shown("MissionScreen"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IntroCinematic ()
    {
        // Starts in RIOT mode with escape level 3. After the intro the mode must be ESCAPE, the
        // selected level 3 and the cinematic flag stored as 1.
        PreferenceManager.setEscapeLevel(3);
        Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
        Do("load Intro", "wait 3.1");
        Assert.Equal(Constants.GAME_MODE.ESCAPE, Constants.SelectedGameMode);
        Assert.Equal(3, Constants.Selected_Level);
        Assert.Equal(1, PreferenceManager.getCineMaticHasPlayed());
        // HUDCamera present and Cinematics absent, plus the printed load line, show that the
        // castle scene has replaced the intro.
        Assert.True(Obj("HUDCamera") != null && Obj("Cinematics") == null);
        Assert.Contains("[Scene] load castle medieval env", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CamerasAndFollowers ()
    {
        Mission(2);
        // Three seconds after the tunnel moves the player to z = 20, Follow is at z 20 and
        // FollowCamera is at z 10, height 2.8 to 3, facing 0 degrees.
        Do("touch tunnel Indian_fighter", "wait 3");
        Assert.Equal(20, Obj("Follow").transform.position.z, 1);
        var cam = Obj("FollowCamera").transform;
        Assert.Equal(10, cam.position.z, 1);
        Assert.InRange(cam.position.y, 2.8f, 3);
        Assert.Equal(0, cam.eulerAngles.y, 1);
        // The remaining helpers are checked at fixed end values: identity rotation, a scale of 2.4
        // on each axis and a position of (10, 0, 0).
        Assert.Equal(Quaternion.identity, Obj("pointToCamera").transform.rotation);
        Assert.Equal(new Vector3(2.4f, 2.4f, 2.4f), Obj("maintainLocalScale").transform.localScale);
        Assert.Equal(new Vector3(10, 0, 0), Obj("moveTo").transform.position);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelSwitches ()
    {
        // Escape level 3 with mission 3 must show the level-3 controls and only the lvl3 collider,
        // and enable the lava collider.
        PreferenceManager.setEscapeLevel(3);
        Mission(3);
        Do("wait 1.1");
        Assert.True(Shown("ComboButton") && Shown("AttackButton") && Shown("Sword2"));
        Assert.True(Shown("lvl3Collider") && !Shown("lvl2Collider") && !Shown("lvl4Collider"));
        Assert.True(Get<Collider>("Lava").enabled);
        Assert.True(Shown("HandAnim") && Shown("SuperMoveButton"));
        // The joystick component and the attack button's collider stay disabled even though the
        // button is shown.
        Assert.False(Stick.enabled || Get<Collider>("AttackButton").enabled);
        // EnableEscapePoint shows the escape point.
        Do("tap level7EscapePoint EnableEscapePoint");
        Assert.True(Shown("EscapePoint"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Ambient ()
    {
        // The eye is shown at start and hidden by 1.1 s. Four seconds more bring the sliding door
        // to a height of 0.95 to 1.
        Mission(2);
        Assert.True(Shown("eye"));
        Do("wait 1.1");
        Assert.False(Shown("eye"));
        Do("wait 4", "tap winAudio playSound");
        Assert.InRange(Obj("slidingDoor").transform.localPosition.y, 0.95f, 1);
        // The pattern accepts either winSound1 or winSound2.
        Assert.Matches(@"\[Sound\] winSound[12] plays", Printed);
        Assert.Empty(Engine.Errors);
    }
}
