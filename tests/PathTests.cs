/*
 * Runs the waypoint movers (splineMove, bezierMove, navMove) along small paths built in code,
 * triggers their path events by SendMessage, and checks positions, GUI text and console output.
 * Each path is a parent object with waypoint children at the given z values. Two props that spin
 * are timed against game time.
 */
using System.IO;
using SWS;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>The camera path demo, path events and spinning props.</summary>
public class PathTests : GameTest
{
    static PathManager Path(params float[] zs)
    {
        // The waypoint children are made before PathManager is added, so they are already in place
        // when it is created.
        GameObject path = Make("Path");
        foreach (float z in zs) Make("Waypoint", z: z, parent: path.transform);
        return path.AddComponent<PathManager>();
    }

    [Fact]
    public void CameraDemoWaitsWithItsInfoBoxUntilTheUpArrowAndPauseWayPointStopsTheBezierRide()
    {
        GameObject cam = Make("Camera");
        splineMove move = cam.AddComponent<splineMove>();
        // With onStart off, the camera stays at z 0 until the demo gets the up arrow.
        move.onStart = false;
        move.pathContainer = Path(0f, 10f);
        cam.AddComponent<CameraInputDemo>();
        Engine.Step(10);
        Assert.Equal(0f, cam.transform.position.z);
        cam.SendMessage("ShowInformation", "Next stop");
        Engine.Step();
        Assert.Contains("Next stop", GUI.shown);
        Input.keysDown.Add(KeyCode.UpArrow);
        Engine.Step(10);
        Assert.True(cam.transform.position.z > 0f);
        Assert.Empty(GUI.shown);

        bezierMove bezier = Make("Rider").AddComponent<bezierMove>();
        bezier.pathContainer = Path(0f, 10f);
        Make("Pause").AddComponent<PauseWayPoint>().CameraMove = bezier;
        Engine.Step(5);
        Object.FindObjectOfType<PauseWayPoint>().Pause();
        float z = bezier.transform.position.z;
        Engine.Step(5);
        Assert.Equal(z, bezier.transform.position.z);
    }

    [Fact]
    public void PathEventsPrintTurnSendTheWalkerAsideAndBackAndShowAnObjectForSixSeconds()
    {
        GameObject walker = Make("Walker");
        walker.AddComponent<NavMeshAgent>();
        walker.AddComponent<navMove>().pathContainer = Path(0f, 10f);
        walker.AddComponent<MessageReceiver>();
        GameObject target = Make("Target", 8f), sign = Make("Sign");
        sign.SetActive(false);
        Engine.Step();
        // The console is redirected only around PrintText and restored before the assert, so later
        // output goes back to the real console.
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        walker.SendMessage("PrintText", "Hello");
        System.Console.SetOut(console);
        Assert.Contains("Hello", log.ToString());
        walker.SendMessage("RotateSprite", 90f);
        Assert.Equal(90f, walker.transform.eulerAngles.y, 3);
        walker.SendMessage("SetDestination", target);
        walker.SendMessage("ActivateForTime", sign);
        Assert.True(sign.activeSelf);
        // After 150 frames the walker has reached the target at x 8. After 170 more, the sign is
        // hidden again and the walker has turned back toward its path at speed 1.5.
        Engine.Step(150);
        Assert.Equal(8f, walker.transform.position.x, 3);
        Engine.Step(170);
        Assert.False(sign.activeSelf);
        Assert.True(walker.transform.position.x < 8f);
        Assert.Equal(1.5f, walker.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void PropsSpinWithGameTimeAndStopWhenItStops()
    {
        Transform orbit = Make("Hit text", 5f).AddComponent<RotateAround>().transform;
        Transform spin = Make("Pickup").AddComponent<Rotation>().transform;
        Engine.Step(50);
        // 50 steps give 20 degrees for both props, 0.4 per step. The orbit, starting at radius 5,
        // is then at x = 5·cos 20°, about 4.70.
        Assert.Equal(5f * Mathf.Cos(20f * Mathf.PI / 180f), orbit.position.x, 2);
        Assert.Equal(20f, spin.eulerAngles.x, 1);
        // With timeScale at 0 the orbit must not move at all over ten steps.
        Time.timeScale = 0f;
        float x = orbit.position.x;
        Engine.Step(10);
        Assert.Equal(x, orbit.position.x);
    }
}
