// The start: loads the plug-in, then plays a new game on the host.
using System;
using UnityEngine;
using static UnityEngine.Object;

public static class Program {
    static Program() => new GameObject("BepInEx").AddComponent<NewGameMirrorDecor.NewGameMirrorDecor>();

    public static StartOfRound NewShip(params string[] unlockables) {
        DestroyAll();
        var ship = new GameObject("HangarShip").transform;
        ship.parent = new GameObject("Environment").transform;
        ship.position = new(12, 1.5f, -4);
        var rack = new GameObject("NurbsPath.002").transform;
        rack.parent = ship;
        rack.position = new(10, 2.5f, 2);
        rack.eulerAngles = new(0, 90, 0);
        new GameObject("Terminal").AddComponent<Terminal>().groupCredits = 60;
        new GameObject("ShipBuildModeManager").AddComponent<ShipBuildModeManager>();
        var round = ship.gameObject.AddComponent<StartOfRound>();
        round.IsServer = true;
        foreach (var name in unlockables) {
            round.unlockablesList.unlockables.Add(new() { unlockableName = name });
        }
        return round;
    }

    public static void Play(StartOfRound round) {
        round.LoadUnlockables();
        RunFrames();
        foreach (var placeable in FindObjectsOfType<PlaceableShipObject>()) {
            Console.WriteLine($"{placeable.gameObject.name} {placeable.unlockableID} at {placeable.transform.position}, turned {placeable.transform.eulerAngles}");
        }
        Console.WriteLine($"Credits: {FindObjectOfType<Terminal>()?.groupCredits}");
    }

    public static void Main(string[] args) => Play(NewShip(args.Length > 0 ? args : ["Shower", "Mirror"]));
}
