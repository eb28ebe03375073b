/*
 * Builds the Main scene in code and starts it. Start clears the engine, sets the platform,
 * registers Build under the name Main and then loads that scene. Build makes every object through
 * Make and Button, adds the scripts, fills their fields, and reaches private fields through Set by
 * reflection. Several objects are shared between scripts, such as the shot effect and the
 * sensitivity slider, so changing one wiring can affect two scripts. BuildAds runs only while no
 * object named Ads exists, so loading Main again keeps the first ads object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MyScripts;
using Unity.Advertisement.IosSupport.Components;
using Unity.Advertisement.IosSupport.Samples;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

/// <summary>
/// The Main scene, built in code as the Inspector would: each script on the object where the game
/// holds it, its fields set, the UI buttons wired to their handlers.
/// </summary>
public static class MainScene
{
    /// <summary>A new start of the game on that platform: the Main scene loaded, its objects awake.</summary>
    public static void Start(RuntimePlatform platform)
    {
        // Reset comes first so that a second Start begins with no objects or state left from an
        // earlier one. The platform is set before loading because the ad wrappers pick their IDs
        // from Application.platform.
        Engine.Reset();
        Application.platform = platform;
        Engine.RegisterScene("Main", Build);
        SceneManager.LoadScene("Main");
    }

    static void Build()
    {
        // The floor is 40 by 40 and one unit thick, centred half a unit down so its top face is at
        // y = 0. The player and prisoner stand on it with 2-high colliders centred at y = 1.
        Make("Ground", 0, -0.5f, 0).AddComponent<Collider>().size = new Vector3(40, 1, 40);

        GameObject player = Make("Player", 0, 1, 0);
        player.tag = "Player";
        player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        player.AddComponent<Rigidbody>();
        // The movement and both character scripts start disabled, so none of them runs until
        // another script enables it.
        player.AddComponent<ThirdPersonMovement_Crouch>().enabled = false;
        player.AddComponent<Granny>().enabled = false;
        player.AddComponent<Grandpa>().enabled = false;
        // One shot effect object serves both sides: the player's ShootBoxForEffect and the
        // prisoner's EnemyVision both get it below.
        GameObject shotEffect = Engine.Prefab("ShotEffect");
        shotEffect.AddComponent<ParticleSystem>();
        var fight = player.AddComponent<PlayerFight>();
        // Hands and Head are children of the player. The coordinates given to Make are world
        // positions at build time.
        fight.Hands = Make("Hands", 0, 1.5f, 0.3f, player);
        fight.Head = Make("Head", 0, 1.8f, 0, player);
        fight.Hands.AddComponent<Animator>();
        fight.Head.AddComponent<Animator>();
        var shootBox = player.AddComponent<ShootBoxForEffect>();
        shootBox.ShotEffect = shotEffect;
        shootBox.ShotEffectPivot = Make("ShotEffectPivot", 0, 1.5f, 1, player);

        GameObject prisoner = Make("Prisoner", 0, 1, 12);
        // Turned 180 degrees to face -z, towards the player, who stands 12 units away at z = 0.
        prisoner.transform.rotation = Quaternion.Euler(0, 180, 0);
        // Layer 2 is the layer whose bit is set in vision.IgnoreRaycast below (1 << 2 = 4), so the
        // two values go together.
        prisoner.layer = 2;
        prisoner.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        prisoner.AddComponent<NavMeshAgent>().speed = 2;
        // Three waypoints at the prisoner's height, forming a path in x and z from (4, 12) to (4,
        // 18) to (-4, 18).
        prisoner.AddComponent<Prisoner>().Waypoints = new[] { Make("Waypoint1", 4, 1, 12), Make("Waypoint2", 4, 1, 18), Make("Waypoint3", -4, 1, 18) };
        prisoner.AddComponent<Animator>();
        Make("Shotgun", 0.3f, 1.2f, 11.5f, prisoner);
        var vision = prisoner.AddComponent<EnemyVision>();
        vision.Range = 10;
        vision.IgnoreRaycast = new LayerMask { value = 1 << 2 };
        vision.Rays = new GameObject[3];
        // Three rays fan out around the prisoner's facing: i = 0, 1, 2 gives yaw 165, 180 and 195
        // degrees, which is 15 degrees either side of 180.
        for (int i = 0; i < 3; i++)
        {
            vision.Rays[i] = Make("Ray" + (i + 1), 0, 1, 12, prisoner);
            vision.Rays[i].transform.rotation = Quaternion.Euler(0, 165 + 15 * i, 0);
        }
        // ShootBox starts inactive, one unit in front of the prisoner towards the player.
        vision.ShootBox = Make("ShootBox", 0, 1, 11, prisoner, false);
        vision.ShotEffect = shotEffect;
        vision.ShotEffectPivot = Make("PrisonerShotPivot", 0, 1.2f, 11.2f, prisoner);
        // Set needs the exact, case-sensitive name of a private instance field. With any other
        // name GetField returns null, and the call throws a NullReferenceException during the
        // build.
        Set(vision, "player", player.transform);
        var hands = fight.Hands.AddComponent<PlayerHands>();
        Set(hands, "Target", prisoner.transform);
        hands.Player = player;
        hands.RotationalDamp = 5;

        var spawner = Make("CharacterSpawner").AddComponent<CharacterSpawner>();
        spawner.Player = player;
        spawner.Prisoner = prisoner;
        spawner.SpawnPoints = new[] { Make("SpawnPoint1", 0, 1, 0), Make("SpawnPoint2", 3, 1, 2) };
        spawner.PrisonPoint = Make("PrisonPoint", 0, 1, 12);

        GameObject mainCamera = Make("Main Camera", 0, 10, -10);
        mainCamera.tag = "MainCamera";
        // The camera at (0, 10, -10) looks along (0, -10, 10), which leads to the origin. It
        // therefore looks down at 45 degrees onto the middle of the ground.
        mainCamera.transform.rotation = Quaternion.LookRotation(new Vector3(0, -10, 10));
        mainCamera.AddComponent<Camera>();
        var orbit = Make("OrbitCamera", 0, 3, -6).AddComponent<ForCamRotate>();
        orbit.Target = player;
        // This is the same object that the GameManager later gets as game.SensSlider.
        orbit.SliderSens = Make("SensSlider");
        var cameras = Make("CameraSwitch").AddComponent<CameraSwitch>();
        // Three view points for CameraSwitch: behind, right of and left of the origin.
        cameras.objects = new[] { Make("View1", 0, 3, -5), Make("View2", 5, 3, 0), Make("View3", -5, 3, 0) };
        Button("NextCamera", cameras.NextCamera);

        var game = Make("GameManager").AddComponent<GameManager>();
        game.Player = player;
        game.Loading = Make("Loading");
        game.Settings = Make("Settings", active: false);
        game.CameraSens = Make("CameraSens").AddComponent<Text>();
        game.SensSlider = orbit.SliderSens;
        game.pauseMenu = Make("PauseMenu", active: false);
        game.Controls = Make("Controls");
        game.CharacterSelect = Make("CharacterSelect", active: false);
        game.GrannyScreen = Make("GrannyScreen", active: false);
        game.GrandpaScreen = Make("GrandpaScreen", active: false);
        game.StartButton = Button("StartButton", game.StartClick);
        game.StartButton.AddComponent<Text>();
        // Each button is named after its handler's method through Method.Name, so Play gets a
        // button named Play and RestartOtherCaharcter one named RestartOtherCaharcter. Renaming a
        // method renames its button.
        foreach (Action handler in new Action[] { game.Play, game.GrannySelect, game.GrandpaSelect, game.CharacterSelectClose, game.Pause, game.Resume,
            game.Restart, game.RestartOtherCaharcter, game.ToMenu, game.Exit, game.SettingsOn, game.SettingsOff, game.MoreGamesAndroid, game.MoreGamesIOS })
            Button(handler.Method.Name, handler);

        var sound = Make("Sound").AddComponent<SoundSetting>();
        sound.picSoundOn = Make("SoundOn", 0, 0, 0, sound.gameObject);
        sound.picSoundOff = Make("SoundOff", 0, 0, 0, sound.gameObject);
        Button("SoundOnOff", sound.SoundOnOff);

        var loader = Make("SceneAndURLLoader").AddComponent<SceneAndURLLoader>();
        // The lambdas give the loader fixed arguments; LoadMain loads this same scene again.
        Button("LoadMain", () => loader.SceneLoad("Main"));
        Button("LoadURL", () => loader.LoadURL("https://example.com/privacy"));
        // With a null onClick no listener is added, so clicking OpenURL does only what its other
        // components, here Button_OpenURL, do with pointer events.
        Button("OpenURL", null).AddComponent<Button_OpenURL>().url = "https://example.com/more-games";
        Make("LevelReset").AddComponent<LevelReset>();

        var menu = Make("MenuSceneLoader").AddComponent<MenuSceneLoader>();
        menu.menuUI = Make("MenuUI");
        // MenuMain starts active and MenuOptions inactive, both as children of the loader's
        // object.
        Make("MenuMain", 0, 0, 0, menu.gameObject);
        Make("MenuOptions", 0, 0, 0, menu.gameObject, false);

        Make("RotationPanel").AddComponent<Rotation_Panel>();
        var place = Make("PlaceTarget").AddComponent<PlaceTargetWithMouse>();
        place.setTargetOn = Make("Target", 0, 0.5f, 5);
        place.surfaceOffset = 0.5f;

        GameObject contextScreen = Engine.Prefab("ContextScreen");
        // The manager gets the ContextScreenView component on the prefab object, not the object
        // itself.
        Make("ContextScreenManager").AddComponent<ContextScreenManager>().contextScreenPrefab = contextScreen.AddComponent<ContextScreenView>();
        Make("Entry").AddComponent<Entry>();

        GameObject looped = Make("LoopedEffect");
        looped.AddComponent<ParticleSystem>();
        looped.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 2;
        GameObject light = Make("FlickerLight", 0, 5, 0);
        light.AddComponent<Light>();
        light.AddComponent<WFX_LightFlicker>();
        Make("DemoTranslate", 0, 2, 0).AddComponent<CFX_Demo_Translate>().rotation = new Vector3(0, 90, 0);
        Make("RandomDir").AddComponent<CFX_Demo_RandomDir>();
        Make("DemoCamera", 0, 2, -8).AddComponent<CFX_Demo_RotateCamera>().rotationCenter = Make("DemoCenter", 0, 2, 0).transform;
        GameObject randomiser = Make("SoundRandomiser");
        var randomSound = randomiser.AddComponent<SoundRandomiser>();
        // The AudioSource sits on the same object as the randomiser. The clips carry only names.
        randomSound._as = randomiser.AddComponent<AudioSource>();
        randomSound.audioArray = new[] { new AudioClip { name = "Footstep1" }, new AudioClip { name = "Footstep2" }, new AudioClip { name = "Footstep3" } };

        // The ads are made once and kept across loads, as a first scene's would be.
        if (GameObject.Find("Ads") == null)
            BuildAds();
    }

    /// <summary>
    /// The three ad wrappers live on the Ads object beside the controller that holds them. The
    /// three lists have one entry each, the first for Main, so a scene name and its two flags share
    /// one index.
    /// </summary>
    static void BuildAds()
    {
        GameObject ads = Make("Ads");
        ads.AddComponent<DontDestroy>();
        var controller = ads.AddComponent<AdsController>();
        controller.adsUnity = ads.AddComponent<Ads_Unity>();
        controller.adsAdMob = ads.AddComponent<Ads_AdMob>();
        controller.adsAppLovin = ads.AddComponent<Ads_AppLovin>();
        controller.isUseBanner = true;
        controller.isShowAdsWhenSceneLoaded = true;
        controller.scenesList = new List<string> { "Main" };
        controller.isShowInterstitialList = new List<bool> { true };
        controller.isShowBannerList = new List<bool> { true };
        // Both panels start inactive as children of Ads, and each button is made inside its panel.
        // A button can therefore only be clicked while its panel is active.
        controller.go_PanelPause = Make("PanelPause", 0, 0, 0, ads, false);
        controller.go_PanelAdsNotLoaded = Make("PanelAdsNotLoaded", 0, 0, 0, ads, false);
        Button("Continue", controller.UA_Continue, controller.go_PanelPause);
        Button("CloseAdsNotLoaded", controller.UA_ClosePanelAdsNotLoaded, controller.go_PanelAdsNotLoaded);
    }

    /// <summary>
    /// Make sets the parent first and then the position, which is a world position, so a child's
    /// coordinates are not relative to its parent. For example, Hands at (0, 1.5, 0.3) lands there
    /// whatever the player's position. A null parent makes a root object. An object made inactive
    /// also hides every child made under it later.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Puts a Button component on a new object of that name. A null onClick leaves the button's
    /// onClick empty.
    /// </summary>
    static GameObject Button(string name, Action onClick, GameObject parent = null)
    {
        GameObject o = Make(name, 0, 0, 0, parent);
        var button = o.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return o;
    }

    // A private field that the Inspector sets ([SerializeField]).
    static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
}
