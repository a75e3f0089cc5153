// Plays a small scene of the four scripts on the UnityEngine stand-in, doing the engine's part:
// it creates the objects, sets their fields, runs 20 seconds of frames and prints once a second.
using System;
using UnityEngine;

Rotator rotator = new Rotator();
rotator.transform.position = new Vector3(-4, 0, 0);
RotateBox rotateBox = new RotateBox();
rotateBox.transform.position = new Vector3(-2, 0, 0);
Saw saw = new Saw { Move = true, Horizontal = true, ChangePos = new Vector2(1, 0), speed = 0.5f };
Transform root = new Transform();
PivotBox pivotBox = new PivotBox { Box = new Transform(), LoopNumber = 2 };
pivotBox.transform.parent = root;
pivotBox.transform.position = new Vector3(3, 0, 0);
pivotBox.Box.position = new Vector3(3.5f, 0, 0);
pivotBox.Box.parent = pivotBox.transform;

for (int frame = 1; frame <= 20 * 60; frame++) {
    MonoBehaviour.PlayFrame(1 / 60f);
    if (frame % 60 != 0)
        continue;
    Console.WriteLine($"{frame / 60}s");
    Print("Rotator", rotator.transform);
    Print("RotateBox", rotateBox.transform);
    Print("Saw", saw.transform);
    Print("PivotBox", pivotBox.transform);
    Print("  Box under " + (pivotBox.Box.parent == root ? "root" : "pivot"), pivotBox.Box);
}

static void Print(string name, Transform transform) {
    Console.WriteLine($"  {name,-18} position ({transform.position.x,5:F2}, {transform.position.y,5:F2})  z {transform.eulerAngles.z,5:F1}");
}
