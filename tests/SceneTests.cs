/*
 * Checks scene loading, URL buttons, the object kept across reloads, menu hiding, click-to-place
 * targeting, the iPhone tracking prompt and several visual and sound effects. Each test starts
 * from a fresh game, and one restarts on another platform partway through. The effects test relies
 * on its waits adding up, so its checks must stay in the order of the elapsed time they expect.
 */
using System.Linq;
using Unity.Advertisement.IosSupport;
using UnityEngine;
using Xunit;

public class SceneTests : Game
{
    [Fact]
    public void SceneLoadStartsTheSceneUnpausedAndUrlsOpen()
    {
        GameObject player = Find("Player");
        // Loading from the pause menu brings the time scale back to 1 and replaces the player.
        Type("click Pause", "click LoadMain");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(player, Find("Player"));
        // Both buttons are seen only as OpenURL lines in the captured console text.
        string output = Type("click LoadURL", "click OpenURL");
        Assert.Contains("OpenURL https://example.com/privacy", output);
        Assert.Contains("OpenURL https://example.com/more-games", output);
    }

    [Fact]
    public void LevelResetReloadsTheSceneAndKeepsTheDontDestroyObject()
    {
        // After the reset the player is new but Ads is the same instance, still active, and the
        // reloaded scene adds no second copy.
        GameObject player = Find("Player"), ads = Find("Ads");
        Type("click LevelReset");
        Assert.NotSame(player, Find("Player"));
        Assert.Same(ads, Find("Ads"));
        Assert.True(ads.activeInHierarchy);
        Assert.Single(Engine.Objects.Where(o => o.name == "Ads"));
    }

    [Fact]
    public void MenuSceneLoaderHidesTheMenuRememberingTheActiveChild()
    {
        // On start the menu is hidden and the loader's private m_Go, read by reflection, holds
        // MenuMain.
        Assert.False(Find("MenuUI").activeSelf);
        Assert.Same(Find("MenuMain"), Field(Get<MenuSceneLoader>("MenuSceneLoader"), "m_Go"));
    }

    [Fact]
    public void AClickOnASurfacePlacesTheTargetOffItAndAClickOnNothingLeavesIt()
    {
        // From this player spot a click at 400, 300 puts the target at (0, 0.5, 0), half a unit
        // off the surface hit; a click at 400, 599 hits nothing and leaves it there.
        Type("move Player 10 1 -10", "mouse 400 300");
        Vector3 target = Find("Target").transform.position;
        Assert.Equal(0.5f, target.y, 3);
        Assert.Equal(0, target.x, 3);
        Assert.Equal(0, target.z, 3);
        Type("mouse 400 599");
        Assert.Equal(target, Find("Target").transform.position);
    }

    [Fact]
    public void ContextScreenShowsBeforeTheTrackingRequestAndGoesAfter()
    {
        // The context screen appears only once the game is started again as iPhone, and tracking
        // stays undetermined until the request is made.
        Assert.Null(Find("ContextScreen(Clone)"));
        Start(RuntimePlatform.IPhonePlayer);
        Assert.NotNull(Find("ContextScreen(Clone)"));
        Assert.Equal(ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED, ATTrackingStatusBinding.GetAuthorizationTrackingStatus());
        Type("call ContextScreen(Clone) RequestAuthorizationTracking");
        // The request authorizes tracking and removes the screen, and reloading the scene does not
        // bring it back.
        Assert.Equal(ATTrackingStatusBinding.AuthorizationTrackingStatus.AUTHORIZED, ATTrackingStatusBinding.GetAuthorizationTrackingStatus());
        Assert.Null(Find("ContextScreen(Clone)"));
        Type("click LoadMain");
        Assert.Null(Find("ContextScreen(Clone)"));
    }

    [Fact]
    public void Effects()
    {
        Assert.True(Get<ParticleSystem>("LoopedEffect").enableEmission);
        bool light = Get<Light>("FlickerLight").enabled;
        Vector3 translate = Find("DemoTranslate").transform.position;
        // After 0.12 the flicker light has toggled, DemoTranslate has moved forward in z and
        // turned, and RandomDir has turned.
        Type("wait 0.12");
        Assert.NotEqual(light, Get<Light>("FlickerLight").enabled);
        Assert.True(Find("DemoTranslate").transform.position.z > translate.z);
        Assert.NotEqual(Quaternion.identity, Find("DemoTranslate").transform.rotation);
        Assert.NotEqual(Quaternion.identity, Find("RandomDir").transform.rotation);

        // The sound plays one of its own clips at a pitch from 0.8 to 1.
        var sound = Get<AudioSource>("SoundRandomiser");
        Assert.InRange(sound.pitch, 0.8f, 1f);
        Assert.Contains(sound.clip, Get<SoundRandomiser>("SoundRandomiser").audioArray);
        Assert.True(sound.isPlaying);

        Transform demo = Find("DemoCamera").transform;
        Quaternion turned = demo.rotation;
        // Dragging turns the demo camera and a zoom of 5 sets it at (0, 2, -5), compared as
        // printed strings.
        Type("drag 10 0");
        Assert.NotEqual(turned, demo.rotation);
        Type("zoom 5");
        Assert.Equal(new Vector3(0, 2, -5).ToString(), demo.position.ToString());

        // Emission stops by 2 and the sound object is gone by 10 in total; turning the effect off
        // and on restarts emission within 0.1.
        Type("wait 2");
        Assert.False(Get<ParticleSystem>("LoopedEffect").enableEmission);
        Type("wait 8");
        Assert.Null(Find("SoundRandomiser"));
        Find("LoopedEffect").SetActive(false);
        Find("LoopedEffect").SetActive(true);
        Type("wait 0.1");
        Assert.True(Get<ParticleSystem>("LoopedEffect").enableEmission);
    }
}
