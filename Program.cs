/*
 * Builds a scene from plain objects: a camera, a message object with sound, text, shake, UI and
 * ActionMessageScript components, and a ValveGameScript object wired to a girl, her target, a gate
 * and a hidden dark object. It then reads input lines, plays each character as frames, and prints
 * the scene state after each line.
 */
using TMPro;
using UnityEngine;

var camera = new GameObject();
camera.AddComponent<Camera>();
camera.AddComponent<ShakeScript>();

AudioClip[] clips = [new() { name = "text" }, new() { name = "close" }];
var message = new GameObject();
message.AddComponent<AudioSource>();
// The anonymous object fills the private _clips field by name, so both SoundManagers share the
// same two clips.
message.AddComponent<SoundManager>(new { _clips = clips });
var text = message.AddComponent<TextMeshPro>();
message.AddComponent<ShakeScript>();
message.AddComponent<UiScript>();
message.AddComponent<ActionMessageScript>();

var gate = new GameObject().transform;
gate.position.y = 3f;
var girl = new GameObject().transform;
var girlTarget = new GameObject().transform;
girlTarget.position.X = 2f;
var dark = new GameObject();
dark.SetActive(false);

var game = new GameObject();
game.AddComponent<AudioSource>();
game.AddComponent<SoundManager>(new { _clips = clips });
game.AddComponent<ValveGameScript>(new {
    _girlSpeed = 1f, _gateSpeed = 10f, _girl = girl, _girlTarget = girlTarget,
    _valve = new GameObject().transform, _order = new[] { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.W },
    _gate = gate, _dark = dark, _turnSound = new GameObject().AddComponent<AudioSource>()
});

// A character is 0.1 s: six frames, its key down in the first.
while (Console.ReadLine() is string line) {
    foreach (var c in line)
        for (var i = 0; i < 6; i++)
            MonoBehaviour.Frame(1f / 60f, i == 0 && "asdw".Contains(c) ? Enum.Parse<KeyCode>($"{c}", true) : KeyCode.None);
    // The message text is printed only while the message object is active; otherwise that part is
    // empty.
    Console.WriteLine($"gate {gate.position.y:F2}, girl {girl.position.X:F2}, dark {dark.activeSelf}, {(message.activeSelf ? text.text : "")}");
}
