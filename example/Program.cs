// The engine's part: loads the level, sends the clicks, walks and frames, and prints what happens.
using System;
using System.Linq;
using UnityEngine;

Level level = new Level();
level.menu.StartGame();
level.menu.LoadControls();

MaskPedestal.OnAnyMaskDeposited += () => Console.WriteLine("OnAnyMaskDeposited raised");
foreach (string mask in new[] { "BlueMask", "RedMask" })
    Console.WriteLine($"Deposit {mask}: {level.pedestal.TryDeposit(mask)}; pedestal mask shown: {level.visualMask.activeSelf}");

void Print(string when) => Console.WriteLine($"{when}: door shows {level.DoorSprite}, player holds '{level.HeldItem}', active volumes: {string.Join(", ", level.volumes.Where(volume => volume.activeSelf).Select(volume => volume.name))}");

Print("Before the door");
// The walks build on one door, so each line shows the door after all the walks so far. The tests
// expect Stick to stay in the player's hand.
foreach (string item in new[] { "RedMask", "Stick", "GreenMask", "BlueMask" })
    Print("Walked in with " + level.WalkIntoDoor(item).name);

// Each frame is the stub's fixed 1/60 s, so 130 frames cover about 2.17 s. Frames 1, 41, 81, 121
// and 130 are printed.
for (int frame = 1; frame <= 130; frame++)
{
    level.camera.SendMessage("Update");
    if (frame % 40 == 1 || frame == 130) Console.WriteLine($"Frame {frame}: camera at {level.camera.transform.localPosition}");
}
Print("After the shake");

// An empty-handed walk. The tests expect such a walk, once the door is open, to load the next
// level.
level.WalkIntoDoor(null);
level.menu.QuitGame();
