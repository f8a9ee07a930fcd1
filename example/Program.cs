/*
 * Builds a small imitation ship scene and runs it. NewShip clears all objects and routines, then
 * places a hangar ship under Environment, a rack child turned 90 degrees, a terminal with 60
 * credits, a build-mode manager and a server round listing the given unlockable names. Play
 * applies saved unlockables, drains coroutines, then prints the placed objects and the credits.
 */
using System;
using UnityEngine;
using static UnityEngine.Object;

public static class Program {
    /// <summary>
    /// Runs once, before the first NewShip, so DestroyAll then drops this plugin object from the
    /// object list.
    /// </summary>
    static Program() => new GameObject("BepInEx").AddComponent<NewGameMirrorDecor.NewGameMirrorDecor>();

    public static StartOfRound NewShip(params string[] unlockables) {
        DestroyAll();
        var ship = new GameObject("HangarShip");
        ship.transform.parent = new GameObject("Environment").transform;
        ship.transform.position = new(12, 1.5f, -4);
        var rack = new GameObject("NurbsPath.002").transform;
        rack.parent = ship.transform;
        rack.position = new(10, 2.5f, 3);
        rack.eulerAngles = new(0, 90, 0);
        new GameObject("Terminal").AddComponent<Terminal>().groupCredits = 60;
        ship.AddComponent<ShipBuildModeManager>();
        var round = ship.AddComponent<StartOfRound>();
        round.IsServer = true;
        round.unlockablesList.unlockables.AddRange(Array.ConvertAll(unlockables, name => new UnlockableItem { unlockableName = name }));
        return round;
    }

    public static void Play(StartOfRound round) {
        round.LoadUnlockables();
        RunFrames();
        foreach (var placeable in FindObjectsOfType<PlaceableShipObject>()) {
            Console.WriteLine($"{placeable.transform.name} {placeable.unlockableID} at {placeable.transform.position}, turned {placeable.transform.eulerAngles}");
        }
        Console.WriteLine($"Credits: {FindObjectOfType<Terminal>()?.groupCredits}");
    }

    public static void Main(string[] args) => Play(NewShip(args.Length > 0 ? args : ["Shower", "Mirror"]));
}
