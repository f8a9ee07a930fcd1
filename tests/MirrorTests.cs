/*
 * Runs Program.Play on varied ship setups and checks what it printed, captured by a StringWriter
 * that the constructor puts in place of the console. Cases cover a new game placing the last
 * Mirror, owned mirrors or a client run printing only credits, and one removed piece per run with
 * its own message.
 */
using Xunit;

public class MirrorTests {
    private readonly System.IO.StringWriter output = new();

    public MirrorTests() => System.Console.SetOut(output);

    [Fact]
    public void NewGameUnlocksLastMirrorFreeBesideRack() {
        Program.Play(Program.NewShip("Mirror", "Shower", "Mirror"));
        Assert.EndsWith("Mirror 2 at (9.84, 1.5, 4.84), turned (270, -90, 90)\nCredits: 60\n", output.ToString());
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

    [Theory]
    [InlineData("Mirror", "installed?")]
    [InlineData("Terminal", "Cannot unlock `Mirror`.")]
    [InlineData("spawn", "never spawned.")]
    [InlineData("Environment/HangarShip/NurbsPath.002", "NurbsPath.002`.\nMirror 0 at (12, 1.5, -4), turned (0, 0, 0)")]
    public void EachMissingPieceIsReported(string missing, string end) {
        var round = Program.NewShip(missing == "Mirror" ? "Shower" : "Mirror");
        round.unlockablesList.unlockables[0].spawnsObject = missing != "spawn";
        // For Mirror and spawn no object has that path, so Find gives null and Destroy removes
        // nothing; those cases drop the unlockable or its spawning instead.
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find(missing));
        Program.Play(round);
        Assert.Contains(end + "\nCredits", output.ToString());
    }
}
