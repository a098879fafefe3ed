// Plays the engine's part: builds the room, runs frames, and delivers contacts and key presses.
using System;
using UnityEngine;

var room = new Room();
// Ten frames of 0.02 s run every behaviour's Start before the first contact is delivered.
Frames(10);
Room.Touch(room.cup, room.floor);
room.vase.SendMessage("OnCollisionEnter", new Collision { impulse = new Vector3(0, 5, 0) });
// The vase stays in the scene until a frame ends, so one more frame runs before it is checked.
Frames(1);
Console.WriteLine($"vase gone: {!room.vase}");
// Index 0 is the broken-vase template built in Room; objects made later with the same tag follow
// it in scene order.
Transform broken = GameObject.FindGameObjectsWithTag("broken")[1].transform;
for (int i = 0; i < broken.childCount; i++)
{
    var piece = broken.GetChild(i).GetComponent<Rigidbody>();
    Console.WriteLine($"piece: velocity {piece.velocity}, angular {piece.angularVelocity}");
}
Room.Touch(room.picture, room.cat);
Console.WriteLine($"picture isKinematic: {room.picture.GetComponent<Rigidbody>().isKinematic}");
// There are two touches, and each prints the clip then set on the piano's AudioSource.
for (int i = 0; i < 2; i++)
{
    Room.Touch(room.piano, room.cat);
    Console.WriteLine($"piano plays {room.piano.GetComponent<AudioSource>().clip.name}");
}
Frames(30);
Console.WriteLine($"score: {room.game.score_text.text}\nfeed:\n{room.feed.comments_text.text}\nfan: {room.fan.transform.rotation}");
Console.WriteLine($"camera forward: {room.camera.transform.forward}\ndust gone: {!room.dust}");
foreach (string name in new[] { "_WindowPos", "_LampPos", "_LampDir" })
    Console.WriteLine($"{name}: {room.globals.materials[0].GetVector(name)}");
Room.PressEachControl();
Console.WriteLine($"MoveInput: {room.cat.GetComponent<InputTest>().MoveInput}");

static void Frames(int count)
{
    for (int i = 0; i < count; i++)
        Engine.Frame(0.02f);
}
