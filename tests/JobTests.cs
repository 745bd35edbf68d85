/*
 * Checks the scripts on a freshly built Level, with Console output captured and compared as a
 * whole string. xUnit creates a new JobTests for each test, so each test gets its own level and
 * its own writer, and it runs the tests of one class one after another. Field initializers run
 * before the constructor body, so anything Awake or Start prints goes to the earlier output and
 * not into this writer.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the scripts share static state.
public class JobTests
{
    /// <summary>
    /// A fixed "\n" keeps the expected strings the same on every platform.
    /// </summary>
    readonly StringWriter output = new StringWriter { NewLine = "\n" };
    readonly Level level = new Level();

    public JobTests() => Console.SetOut(output);

    [Theory]
    [InlineData("StartGame", "Scene loaded: Level 1\n")]
    [InlineData("LoadControls", "Scene loaded: Controls\n")]
    [InlineData("QuitGame", "Game Closed\nApplication quits\n")]
    public void MenuButtonLoadsItsSceneOrQuits(string button, string expected)
    {
        // SendMessage reaches the public button method by its name.
        level.menu.gameObject.SendMessage(button);
        Assert.Equal(expected, output.ToString());
    }

    [Fact]
    public void PedestalTakesItsMaskOnlyOnce()
    {
        // Handlers that earlier tests added to the static event stay subscribed, so raised counts
        // only this test's handler.
        int raised = 0;
        MaskPedestal.OnAnyMaskDeposited += () => raised++;
        Assert.False(level.visualMask.activeSelf);
        Assert.False(level.pedestal.TryDeposit("BlueMask"));
        Assert.True(level.pedestal.TryDeposit("RedMask"));
        Assert.True(level.pedestal.isActivated && level.visualMask.activeSelf);
        Assert.False(level.pedestal.TryDeposit("RedMask"));
        Assert.Equal(1, raised);
        Assert.Equal("RedMask has been placed on the pedestal!\n", output.ToString());
    }

    [Fact]
    public void DoorTakesAMaskFromThePlayer()
    {
        Assert.Equal("emptySprite", level.DoorSprite);
        GameObject mask = level.WalkIntoDoor("RedMask");
        Assert.Equal("redOnly", level.DoorSprite);
        Assert.Equal("", level.HeldItem);
        // The door destroyed the mask, and the stub's bool conversion is false for a destroyed
        // object.
        Assert.False(mask);
    }

    [Theory]
    [InlineData("Player", "Stick")]
    [InlineData("Player", "RedMask")]
    [InlineData("Untagged", "GreenMask")]
    public void DoorKeepsAnItemThatDoesNotCount(string tag, string heldItem)
    {
        // Red goes in first, so the second walk checks three cases: a repeated mask, an item that
        // is not a mask, and a player without the Player tag.
        level.WalkIntoDoor("RedMask");
        level.player.tag = tag;
        level.WalkIntoDoor(heldItem);
        Assert.Equal(heldItem, level.HeldItem);
        Assert.Equal("redOnly", level.DoorSprite);
    }

    Vector3 CameraAfterFrames(int count)
    {
        for (int frame = 0; frame < count; frame++) level.camera.SendMessage("Update");
        return level.camera.transform.localPosition;
    }

    [Fact]
    public void ThirdMaskOpensTheDoorShakesTheCameraAndForcesTheWhiteMask()
    {
        Vector3 rest = level.camera.transform.localPosition;
        level.WalkIntoDoor("BlueMask");
        level.WalkIntoDoor("GreenMask");
        level.WalkIntoDoor("RedMask");
        Assert.Equal("fullOpenSprite", level.DoorSprite);
        Assert.Equal("PORTA APERTA! Tutte le maschere inserite.\n", output.ToString());
        Assert.Equal(new[] { false, false, false, true }, Array.ConvertAll(level.volumes, volume => volume.activeSelf));
        Vector3 shaken = CameraAfterFrames(1);
        Assert.NotEqual(rest, shaken);
        // The rest position is (0, 0, -10), so shaken's x and y are the offsets themselves.
        Assert.InRange(Math.Max(Math.Abs(shaken.x), Math.Abs(shaken.y)), 0f, 0.15f);
        // Frames of 1/60 s: still shaking at 1.8 s, at rest after shakeFadeTime's 2 s.
        Assert.NotEqual(rest, CameraAfterFrames(107));
        // 108 frames plus these 20 make 128, which is past the 120 frames in 2 s. Update has then
        // set restPosition exactly, so an exact comparison holds.
        Assert.Equal(rest, CameraAfterFrames(20));
    }

    [Fact]
    public void DoorOpensOnlyWithAllThreeMasksAndThenLoadsTheNextLevel()
    {
        // The expected text shows that the first empty-handed walk prints nothing. Only the one
        // after the third mask loads Level 2.
        foreach (string heldItem in new[] { "RedMask", "BlueMask", null, "GreenMask", null }) level.WalkIntoDoor(heldItem);
        Assert.Equal("PORTA APERTA! Tutte le maschere inserite.\nScene loaded: Level 2\n", output.ToString());
    }
}
