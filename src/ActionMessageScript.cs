/*
 * Shows a short text message that shakes, plays a sound and hides itself after a delay; Awake sets
 * the static Instance so other code can call SayMessage.
 */
using TMPro;
using UnityEngine;

public class ActionMessageScript : MonoBehaviour {

    public static ActionMessageScript Instance;

    TextMeshPro _text;
    ShakeScript _shake;
    SoundManager _snd;

    void Awake () {
        Instance = this;

        _text = GetComponent<TextMeshPro>();
        _shake = GetComponent<ShakeScript>();
        // Starts hidden until SayMessage reactivates it.
        this.gameObject.SetActive(false);
        
        _snd = GetComponent<SoundManager>();
    }

    public void SayMessage (string message, float time = 1f) {
        _text.text = message;
        this.gameObject.SetActive(true);
        _shake.Shake();
        // Dropping the pending Disable restarts the timer, so a second message sent 0.8s into a 1s
        // message stays up until 1.8s.
        CancelInvoke("Disable");
        Invoke("Disable", time);
        
        _snd.Play("text");
    }

    void Disable () {
        this.gameObject.SetActive(false);
    }
}
