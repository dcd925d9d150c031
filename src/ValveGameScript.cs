/*
 * Runs a key-sequence minigame: pressing the keys of _order in turn spins a valve and drives a
 * gate downward, while a girl walks toward a target. Update reads input and calls PushValve, then
 * applies the decaying valve spin and gate speed and fades the turn sound. When the gate reaches
 * _gateTarget, it locks in place, triggers darkness, shake, sound and a win, and the girl walks
 * back to her start.
 */
using System.Linq;
using UnityEngine;


public class ValveGameScript : MonoBehaviour
{
    [SerializeField] private float _girlSpeed;
    [SerializeField] private float _gateTarget;
    [SerializeField] private float _gateSpeed;
    [SerializeField] private Transform _girl;
    [SerializeField] private Transform _girlTarget;
    [SerializeField] private Transform _valve;
    [SerializeField] private KeyCode[] _order;
    [SerializeField] private Transform _gate;
    [SerializeField] private GameObject _dark;
    [SerializeField] private AudioSource _turnSound;


    private float _valveSpin;
    /// <summary>
    /// Minus one means no key pressed yet; whichever key of _order is pressed first sets the
    /// starting point.
    /// </summary>
    private int _index = -1;
    private float _gateVel;
    private bool _complete;
    private Vector3 _girlStart;
    private SoundManager _snd;


    private void Start()
    {
        _girlStart = _girl.position;
        _snd = GetComponent<SoundManager>();
    }


    private void Update()
    {
        // Yields KeyCode.None when no key from _order went down this frame.
        var pressed = _order.FirstOrDefault(x => Input.GetKeyDown(x));

        if (_index < 0)
        {
            if (pressed != KeyCode.None)
            {
                // PushValve then advances the index, so with order A,B,C, pressing B first makes C
                // the next expected key.
                _index = System.Array.IndexOf(_order, pressed);
                PushValve();
            }
        }
        else if (Input.GetKeyDown(_order[_index]))
        {
            PushValve();
        }

        // _valveSpin is a spin rate in degrees per second, decaying toward zero between presses.
        _valve.eulerAngles += Vector3.forward * _valveSpin * Time.deltaTime;
        _valveSpin = Mathf.Lerp(_valveSpin, 0f, 13f * Time.deltaTime);

        // The gate only keeps moving while presses keep adding speed.
        _gateVel = Mathf.Lerp(_gateVel, 0f, 20f * Time.deltaTime);
        _gate.position += Vector3.down * _gateVel * Time.deltaTime;

        _turnSound.volume = Mathf.MoveTowards(_turnSound.volume, 0f, 2f * Time.deltaTime);

        // The _complete flag makes this block run once.
        if (_gate.position.y <= _gateTarget && !_complete)
        {
            var pos = _gate.position;
            pos.y = _gateTarget;
            _gate.position = pos;

            _gateVel = 0f;
            _dark.SetActive(true);
            Camera.main.GetComponent<ShakeScript>().Shake(-1f, -1f);
            _complete = true;
            _snd.Play("close", false, 0f, 1f);
            UiScript.Instance.WinCondition("CLOSE CALL", 1f, 2f);
        }

        _girl.position = Vector3.MoveTowards(_girl.position, _complete ? _girlStart : _girlTarget.position, _girlSpeed * Time.deltaTime);
    }

    private void PushValve()
    {
        if (_complete)
            return;

        _index++;
        // Wraps so the sequence repeats endlessly.
        if (_index >= _order.Length)
            _index = 0;

        _turnSound.volume = 1f;
        _valveSpin -= 350f;
        _gateVel += _gateSpeed;
    }
}
