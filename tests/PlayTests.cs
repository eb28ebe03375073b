/*
 * Plays the level itself through typed clicks, drags, moves and waits, and checks the cameras, the
 * player's weapon and hands, and the prisoner's patrol, sight and shooting. Private state such as
 * Spotted and See is read through the base class's reflection helper. Several tests move objects
 * by command and then advance time, so the order of moves and waits decides what each check sees.
 */
using System.Linq;
using MyScripts;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    [Fact]
    public void NextCameraTurnsThroughTheViewsAndEnablingResets()
    {
        // Encodes the three views as flags, for example "010" when only View2 is active.
        string Active() => string.Concat(new[] { "View1", "View2", "View3" }.Select(v => Find(v).activeSelf ? "1" : "0"));
        Assert.Equal("100", Active());
        Type("click NextCamera");
        Assert.Equal("010", Active());
        // Two more clicks after View2 go to View3 and then wrap to View1: 100, 010, 001, 100.
        Type("click NextCamera", "click NextCamera");
        Assert.Equal("100", Active());
        // One click leaves View2 active; disabling and enabling the component then sets View1
        // active again.
        Type("click NextCamera");
        Get<CameraSwitch>("CameraSwitch").enabled = false;
        Get<CameraSwitch>("CameraSwitch").enabled = true;
        Assert.Equal("100", Active());
    }

    [Fact]
    public void HoldingTheMouseTurnsTheCamera()
    {
        Quaternion before = Find("OrbitCamera").transform.rotation;
        // Time passing with no input leaves the orbit camera's rotation unchanged.
        Type("wait 0.1");
        Assert.Equal(before, Find("OrbitCamera").transform.rotation);
        Type("drag 30 0");
        Assert.NotEqual(before, Find("OrbitCamera").transform.rotation);
        var orbit = Get<ForCamRotate>("OrbitCamera");
        // A drag of 30 gives _RotatingX 120, four per unit; forward must equal Euler(Y, -X, 0)
        // applied to forward, compared as printed strings so float noise below the print precision
        // is ignored.
        Assert.Equal(30 * 4f, orbit._RotatingX, 3);
        Assert.Equal((Quaternion.Euler(orbit._RotatingY, -orbit._RotatingX, 0) * Vector3.forward).ToString(), orbit.transform.forward.ToString());
    }

    [Fact]
    public void RotationPanelGivesTheDragsTurnOnce()
    {
        var panel = Get<Rotation_Panel>("RotationPanel");
        Assert.Equal(Vector3.zero, panel.MY_GetAngle());
        // Each drag's offset is handed out once: the first read after dragging 10, 5 gives (10, 5,
        // 0), the next read gives zero.
        Type("press RotationPanel", "drag 10 5");
        Assert.True(panel.isDragging);
        Assert.Equal(new Vector3(10, 5), panel.MY_GetAngle());
        Assert.Equal(Vector3.zero, panel.MY_GetAngle());
        Type("release");
        Assert.False(panel.isDragging);
    }

    [Fact]
    public void AClickSwingsTheBatAndSpawnsTheShotEffect()
    {
        // One click triggers Hit_Bat_1 on both animators and spawns a clone at the pivot's
        // position, which is gone by 0.52.
        Type("mouse 10 10");
        Assert.Contains("Hit_Bat_1", Get<Animator>("Hands").triggers);
        Assert.Contains("Hit_Bat_1", Get<Animator>("Head").triggers);
        Transform pivot = Find("ShotEffectPivot").transform;
        Assert.Equal("ShotEffect(Clone)", pivot.GetChild(0).gameObject.name);
        Assert.Equal(pivot.position, pivot.GetChild(0).position);
        Type("wait 0.52");
        Assert.Equal(0, pivot.childCount);
    }

    [Fact]
    public void HandsTurnTowardTheTargetAboutTheVerticalAxis()
    {
        // The agent is disabled so the moved prisoner stays where it was put while the hands turn.
        Get<UnityEngine.AI.NavMeshAgent>("Prisoner").enabled = false;
        Type("move Prisoner 10 5 1", "wait 2");
        Vector3 forward = Find("Hands").transform.forward, toTarget = Find("Prisoner").transform.position - Find("Player").transform.position;
        // The height difference is dropped because the hands must turn only about the vertical
        // axis; their forward must have no y part and lie within 0.05 of the flattened direction.
        toTarget.y = 0;
        Assert.Equal(0, forward.y, 3);
        Assert.True((forward - toTarget.normalized).magnitude < 0.05f);
    }

    [Fact]
    public void PrisonerWalksTheWaypointsAndWraps()
    {
        var prisoner = Get<Prisoner>("Prisoner");
        string route = "";
        // Runs at most 2000 frames, adding the part of the target's name after its first eight
        // characters only when it changes, until eight entries; "12312312" means three waypoints
        // visited in order and wrapping to the first.
        for (int i = 0; i < 2000 && route.Length < 8; i++)
        {
            string at = prisoner.target.gameObject.name.Substring(8);
            if (!route.EndsWith(at)) route += at;
            Engine.Frame();
        }
        Assert.Equal("12312312", route);
    }

    [Fact]
    public void PrisonerSpotsThePlayerInRangeShootsOnceAndWalksOnWhenGone()
    {
        var vision = Get<EnemyVision>("Prisoner");
        // With 9.4 units between them the prisoner spots the player, triggers Shoot, shows the
        // shoot box, and by 0.3 has exactly one shot under the pivot.
        Type("move Prisoner 0 1 12", "move Player 0 1 2.6");
        Assert.True((bool)Field(vision, "Spotted"));
        Assert.Contains("Shoot", Get<Animator>("Prisoner").triggers);
        Assert.True(Find("ShootBox").activeSelf);
        Type("wait 0.3");
        Assert.Equal(1, Find("PrisonerShotPivot").transform.childCount);

        GameObject target = Get<Prisoner>("Prisoner").target.gameObject;
        // With the player far away the box is off by 1.5 but Spotted lasts until 2.1, and then the
        // prisoner has moved on to another waypoint.
        Type("move Player 0 1 -30", "wait 1.5");
        Assert.False(Find("ShootBox").activeSelf);
        Assert.True((bool)Field(vision, "Spotted"));
        Type("wait 0.6");
        Assert.False((bool)Field(vision, "Spotted"));
        Assert.NotSame(target, Get<Prisoner>("Prisoner").target.gameObject);
    }

    [Fact]
    public void NoSightingPastRangeOrOfAnIgnoredLayer()
    {
        var vision = Get<EnemyVision>("Prisoner");
        // At 10.6 units the player is not seen, unlike at 9.4.
        Type("move Prisoner 0 1 12", "move Player 0 1 1.4");
        Assert.False((bool)Field(vision, "See"));
        // On layer 2 the player is not seen even at 7 units.
        Find("Player").layer = 2;
        Type("move Player 0 1 5");
        Assert.False((bool)Field(vision, "See"));
    }

    [Fact]
    public void SpawnerPlacesThePlayerAtASpawnPointAndThePrisonerInPrison()
    {
        Vector3 player = Find("Player").transform.position;
        // The player starts at one of the two spawn points and the prisoner within 0.1 of the
        // prison point.
        Assert.Contains(player, new[] { Find("SpawnPoint1").transform.position, Find("SpawnPoint2").transform.position });
        Assert.True((Find("PrisonPoint").transform.position - Find("Prisoner").transform.position).magnitude < 0.1f);

        // A bare scene with an empty SpawnPoints array shows the player then keeps its own
        // position of (7, 1, 7).
        Engine.Reset();
        Engine.RegisterScene("Empty", () =>
        {
            var spawner = new GameObject("CharacterSpawner").AddComponent<CharacterSpawner>();
            (spawner.Player, spawner.Prisoner, spawner.PrisonPoint) = (new GameObject("Player"), new GameObject("Prisoner"), new GameObject("PrisonPoint"));
            spawner.Player.transform.position = new Vector3(7, 1, 7);
            spawner.SpawnPoints = new GameObject[0];
        });
        UnityEngine.SceneManagement.SceneManager.LoadScene("Empty");
        Engine.Frame();
        Assert.Equal(new Vector3(7, 1, 7), Find("Player").transform.position);
    }
}
