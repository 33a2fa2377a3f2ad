using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's loop and the example's scenes are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as a player does, through the example's typed commands.</summary>
static class Play
{
    public static string Do(params string[] commands) => string.Join("\n", commands.Select(Program.Command));

    public static int Scene => SceneManager.GetActiveScene().buildIndex;

    public static Transform Player => GameObject.Find("Player").transform;

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // From the menu through the intro into a started game.
    public static void ToGame()
    {
        Host.Boot(Scenes.Build);
        Do("click BtnStart", "click BtnContinuer", "wait 0.02");
    }

    // Sets the player onto a place, as swimming there would, and runs a frame.
    public static void Put(float x, float y)
    {
        Player.position = new Vector3(x, y, 0);
        Do("wait 0.02");
    }

    public static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
}
