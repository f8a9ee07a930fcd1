using System;
using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.Object;

public class MirrorTests {
    private readonly StringWriter output = new();

    public MirrorTests() => Console.SetOut(output);

    // The rack at (10, 2.5, 2) is turned 90 degrees; 1.5 is the ship's height.
    [Fact]
    public void NewGameOnHostUnlocksLastMirrorFreeBesideRack() {
        Program.Play(Program.NewShip("Mirror", "Shower", "Mirror"));
        Assert.EndsWith("Mirror 2 at (9.84, 1.50, 3.84), turned (270.00, -90.00, 90.00)\nCredits: 60\n", output.ToString());
    }

    [Theory]
    [InlineData("saved")]
    [InlineData("alreadyUnlocked")]
    [InlineData("client")]
    public void OwnedMirrorOrClientIsLeftAlone(string owner) {
        var round = Program.NewShip("Mirror");
        round.savedUnlockables.AddRange(owner == "saved" ? [0] : []);
        round.unlockablesList.unlockables[0].alreadyUnlocked = owner == "alreadyUnlocked";
        round.IsServer = owner != "client";
        Program.Play(round);
        Assert.Equal("Credits: 60\n", output.ToString());
    }

    // The error is logged last; the mirror is neither bought past it nor moved.
    [Theory]
    [InlineData("Mirror", "installed?")]
    [InlineData("Terminal", "Cannot unlock `Mirror`.")]
    [InlineData("spawn", "never spawned.")]
    [InlineData("Environment/HangarShip/NurbsPath.002", "NurbsPath.002`.\nMirror 0 at (12.00, 1.50, -4.00), turned (0.00, 0.00, 0.00)")]
    public void EachMissingPieceIsReported(string missing, string end) {
        var round = Program.NewShip(missing == "Mirror" ? "Shower" : "Mirror");
        round.unlockablesList.unlockables[0].spawnsObject = missing != "spawn";
        Destroy(GameObject.Find(missing));
        Program.Play(round);
        Assert.Contains(end + "\nCredits", output.ToString());
    }
}
