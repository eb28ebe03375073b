/*
 * Drives the menu through typed click commands and checks panels, the player's components, the
 * time scale, the audio volume and saved preferences. Each test gets a freshly started game from
 * the shared base constructor, so no test depends on another's clicks. Several checks come in
 * order and only hold in that order: a character must be chosen before Start or close enables it,
 * and sound state is checked after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void StartClickPlaysTheChosenCharacterAfterTheLoadingSteps()
    {
        // The loading panel is already active before any click, so its later reappearance is not
        // its first showing.
        Assert.Equal("Click To Start!", Get<Text>("StartButton").text);
        Assert.True(Find("Loading").activeSelf);
        // Choosing Grandpa shows only his preview screen while the select panel stays open.
        Type("click Play", "click GrandpaSelect");
        Assert.True(Find("CharacterSelect").activeSelf);
        Assert.True(Find("GrandpaScreen").activeSelf);
        Assert.False(Find("GrannyScreen").activeSelf);

        // Start enables movement in its Normal state together with only the chosen character's
        // component, and hides the start button.
        Type("click StartButton");
        Assert.True(Get<ThirdPersonMovement_Crouch>("Player").enabled);
        Assert.Equal(CharacterState.Normal, Get<ThirdPersonMovement_Crouch>("Player").m_State);
        Assert.True(Get<Grandpa>("Player").enabled);
        Assert.False(Get<Granny>("Player").enabled);
        Assert.False(Find("StartButton").activeSelf);
        // The waits add up to 1.9, then 2.02, then 2.17: rotation stays fully frozen at 1.9, only
        // X and Z are frozen with loading shown at 2.02, and at 2.17 full freezing is back and
        // loading is hidden.
        Type("wait 1.9");
        Assert.Equal(RigidbodyConstraints.FreezeRotation, Get<Rigidbody>("Player").constraints);
        Type("wait 0.12");
        Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, Get<Rigidbody>("Player").constraints);
        Assert.True(Find("Loading").activeSelf);
        Type("wait 0.15");
        Assert.Equal(RigidbodyConstraints.FreezeRotation, Get<Rigidbody>("Player").constraints);
        Assert.False(Find("Loading").activeSelf);
    }

    [Fact]
    public void CharacterSelectCloseEnablesTheChosenCharacterOnly()
    {
        // Closing the select panel instead of pressing Start still enables the chosen character
        // and movement.
        Type("click Play", "click GrannySelect", "click CharacterSelectClose");
        Assert.False(Find("CharacterSelect").activeSelf);
        Assert.True(Get<Granny>("Player").enabled);
        Assert.True(Get<ThirdPersonMovement_Crouch>("Player").enabled);
        // Picking Grandpa after Granny disables Granny, so one character component is enabled at a
        // time.
        Type("click RestartOtherCaharcter", "click GrandpaSelect", "click CharacterSelectClose");
        Assert.True(Get<Grandpa>("Player").enabled);
        Assert.False(Get<Granny>("Player").enabled);
    }

    /// <summary>
    /// Both button pairs are expected to behave alike: the time scale goes to 0 and Granny's
    /// hitTorch is set while the panel is open, then both are undone on closing.
    /// </summary>
    [Theory]
    [InlineData("Pause", "Resume", "PauseMenu")]
    [InlineData("SettingsOn", "SettingsOff", "Settings")]
    public void PauseAndSettingsStopTheGameBehindTheirPanel(string on, string off, string panel)
    {
        Type("click " + on);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find(panel).activeSelf);
        Assert.True(Get<Granny>("Player").hitTorch);
        Type("click " + off);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find(panel).activeSelf);
        Assert.False(Get<Granny>("Player").hitTorch);
    }

    [Fact]
    public void ToMenuReloadsMainWithTimeAndVolumeBack()
    {
        GameObject player = Find("Player");
        // Volume is zeroed directly, not through the sound button, so the check below shows ToMenu
        // itself restores full volume.
        AudioListener.volume = 0;
        Type("click Pause", "click ToMenu");
        // A different Player object means the scene was loaded again rather than kept.
        Assert.NotSame(player, Find("Player"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("Click To Start!", Get<Text>("StartButton").text);
    }

    [Fact]
    public void RestartsExitAndStorePages()
    {
        Type("click Pause", "click Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<ThirdPersonMovement_Crouch>("Player").enabled);
        // Going back to another character after choosing Grandpa resets chosenCharacter to 0 and
        // reopens the select panel without his preview.
        Type("click GrandpaSelect", "click RestartOtherCaharcter");
        Assert.Equal(0, Get<GameManager>("GameManager").chosenCharacter);
        Assert.True(Find("CharacterSelect").activeSelf);
        Assert.False(Find("GrandpaScreen").activeSelf);
        // These buttons are seen only in the console text that Type captures.
        string output = Type("click Exit", "click MoreGamesAndroid", "click MoreGamesIOS");
        Assert.Contains("Quit", output);
        Assert.Contains("OpenURL market://details?id=", output);
        Assert.Contains("OpenURL itms-apps://", output);
    }

    [Fact]
    public void SoundOnOffTurnsTheSoundBothWaysAndSavesIt()
    {
        // The key starts unset, so -1 would show nothing was saved; the toggles go saved 1, then
        // volume 0 and saved 0, then volume 1.
        Type("click SoundOnOff");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", -1));
        Type("click SoundOnOff");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", -1));
        Type("click SoundOnOff");
        Assert.Equal(1, AudioListener.volume);

        // After reloading, the private Sound field of SoundSetting, read by reflection, holds 1,
        // matching the last toggle.
        Type("click LoadMain");
        Assert.Equal(1, Field(Get<SoundSetting>("Sound"), "Sound"));
        // With sound turned off through the button, ToMenu keeps volume at 0, unlike the direct
        // zeroing in the reload test.
        Type("click SoundOnOff", "click ToMenu");
        Assert.Equal(0, AudioListener.volume);
    }
}
