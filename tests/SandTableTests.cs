/*
 * Drives a fresh SandTable through its text commands and checks the status line each returns, or
 * the scene objects directly. xUnit makes a new class instance per test, so the field initializer
 * rebuilds the scene, and the SandTable constructor clears the static scene first. Screen points
 * pick targets through the stub camera: screen x maps to world x (x - 400) / 50 and screen y to
 * world z (y - 300) / 50.
 */
using UnityEngine;
using Xunit;

// The stand-in's scene is static: one class, so the tests run one at a time, each on a fresh scene.
public class SandTableTests
{
    SandTable sandTable = new SandTable();

    [Fact]
    public void clickOnTableDropsOneGrainAtThePointRaisedByFallDistance()
    {
        sandTable.command("click 450 350");
        GameObject grain = Assert.Single(sandTable.grains());
        Assert.Equal("RedSand(Clone)", grain.name);
        // Screen (450, 350) maps to world x 1, z 1.
        Assert.Equal((1f, 2.5f, 1f), (grain.transform.position.x, grain.transform.position.y, grain.transform.position.z));
    }

    [Fact]
    public void autoPourOnTableOnlyAtFullAutoSpeedWhileSoundFadesInThenOut()
    {
        sandTable.command("auto on");
        // Screen (400, 300) is the table's centre, world x 0, z 0.
        Assert.Matches("grains 1 .* sound playing 0.200", sandTable.command("click 400 300"));
        sandTable.command("wait 1");
        Assert.Contains("grains 11 | ", sandTable.command("hold 400 300 1"));
        Assert.Contains("sound playing 0.459", sandTable.command("wait 0"));
        Assert.Contains("sound playing 0.472", sandTable.command("wait 0.4"));
        Assert.Contains("sound stopped", sandTable.command("wait 0.6"));
        sandTable.command("hold 100 300 1");
        sandTable.command("pour off");
        Assert.Matches("grains 11 .* sound stopped", sandTable.command("hold 400 300 1"));
    }

    [Fact]
    public void paletteSetsSandAndIndicatorAndShowsPanelOnlyForBlankSand()
    {
        // Screen (100, 150) is the blank palette at z -3; (100, 350) is the green one at z 1.
        Assert.Contains("sand BlankSand RGBA(1.000, 1.000, 1.000, 1.000) | panel shown", sandTable.command("click 100 150"));
        Assert.Contains("sand GreenSand RGBA(0.000, 1.000, 0.000, 1.000) | panel hidden", sandTable.command("click 100 350"));
    }

    [Fact]
    public void slidersColourBlankSandAndPreviewAndIndicatorOnPick()
    {
        sandTable.command("red 0.5");
        sandTable.command("green 0.25");
        sandTable.command("blue 0");
        Color mixed = new Color(0.5f, 0.25f, 0);
        Assert.Equal(mixed, sandTable.blankSand.GetComponent<Renderer>().sharedMaterial.color);
        Assert.Equal(mixed, sandTable.blankPalette.GetComponent<Renderer>().material.color);
        Assert.Contains("sand BlankSand RGBA(0.500, 0.250, 0.000, 1.000)", sandTable.command("click 100 150"));
    }

    [Fact]
    public void tiltTurnsTableTo35DegreesOverTiltDurationWithSlipperyMaterialAndBack()
    {
        Assert.Contains("tilt 0.0 Slippery", sandTable.command("tilt"));
        // 0.45 s is 9 frames of 0.05 s each.
        Assert.Contains("tilt 17.5 Slippery", sandTable.command("wait 0.45"));
        Assert.Contains("tilt 35.0 Slippery", sandTable.command("wait 0.5"));
        sandTable.command("tilt");
        Assert.Contains("tilt 0.0 Default", sandTable.command("wait 1"));
    }

    [Fact]
    public void eraserZoneRemovesOnlyGrainsInsideIt()
    {
        // The rock is on layer 0 at the eraser's position, outside its layer-9 filter.
        GameObject rock = new GameObject("Rock");
        rock.transform.position = new Vector3(6, 0, 0);
        rock.AddComponent<Collider>();
        // Screen x 650 maps to world x 5, past the table's edge at x 4.
        sandTable.command("click 650 300");
        sandTable.command("click 400 300");
        Assert.Equal(0, Assert.Single(sandTable.grains()).transform.position.x);
        Assert.Contains(rock, GameObject.scene);
    }

    [Fact]
    public void optionsMenuStartsOnBoardsPatternAndCyclesBothBoardsWrapping()
    {
        // wait 0 runs no frames and only reports the state left by the constructor's frame.
        Assert.EndsWith("patterns Wheel Wheel", sandTable.command("wait 0"));
        sandTable.command("prev");
        // Two steps back from Wheel wrap past Lotus to Star; one step forward wraps back to Lotus.
        Assert.EndsWith("patterns Star Star", sandTable.command("prev"));
        Assert.EndsWith("patterns Lotus Lotus", sandTable.command("next"));
    }
}
