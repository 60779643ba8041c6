// The start: steps the engine stand-in through one short session with a few taps. From the main
// menu it enters Front_Yard, rides the path into the node, shoots the wave, reaches the end trigger,
// prints the score, the high-score table and the unlock, and goes back to the menu.
using SWS;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Scenes.Install();
        Application.LoadLevel(0);
        Engine.Step(2);

        Scenes.Tap(0f);  // the Front_Yard button, straight ahead of the menu camera
        Engine.Step();
        splineMove ride = Camera.main.GetComponent<splineMove>();
        // The host's waypoint event: the camera stops at the node's waypoint.
        while (ride.currentPoint < 1) Engine.Step();
        ride.Pause();
        for (int shots = 0; shots < 20 && Object.FindObjectOfType<Enemy>() != null; shots++)
        {
            Vector3 aim = Object.FindObjectOfType<Enemy>().transform.position - Camera.main.transform.position;
            Scenes.Tap(aim.x, aim.y);
            Engine.Step(15);
        }
        while (ride.tween != null) Engine.Step();
        Engine.Step();

        System.Console.WriteLine("Score: " + InGameUI.instance.GetPoints());
        for (int i = 0; i < 5; i++) System.Console.WriteLine("High score " + (i + 1) + ": " + PlayerPrefs.GetInt(i + "HScore"));
        System.Console.WriteLine("House unlocked: " + (PlayerPrefs.GetInt("House Unlocked") == 1));

        Scenes.Tap(0f);  // the end screen's Menu button
        Engine.Step(2);
        System.Console.WriteLine("Back at " + Application.loadedLevelName + ", House button enabled: " + Unlocklevel.instance.HouseButton.enabled);
    }
}
