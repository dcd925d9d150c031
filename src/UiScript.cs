/*
 * After a delay, passes a stored message and its display time to ActionMessageScript.Instance; a
 * later call before then overwrites both.
 */
using UnityEngine;

public class UiScript : MonoBehaviour {

    public static UiScript Instance;

    string _message;
    float _time;

    void Awake () {
        Instance = this;
    }

    public void WinCondition (string message, float delay, float time) {
        _message = message;
        _time = time;
        Invoke("SayWin", delay);
    }

    void SayWin () {
        ActionMessageScript.Instance.SayMessage(_message, _time);
    }
}
