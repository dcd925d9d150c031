/*
 * Shakes the object by flipping it up and down about its start position on each frame for a set
 * time, then puts it back at the start.
 */
using UnityEngine;

public class ShakeScript : MonoBehaviour {

    [SerializeField] float _time = 0.3f;
    [SerializeField] float _strength = 0.1f;

    float _left;
    float _jolt;
    Vector3 _start;

    public void Shake (float time = -1f, float strength = -1f) {
        // A shake under way keeps its start.
        if (_left <= 0f)
            _start = transform.position;
        // Negative arguments select the serialized defaults, so Shake() runs for 0.3 s at strength
        // 0.1.
        _left = time < 0f ? _time : time;
        _jolt = strength < 0f ? _strength : strength;
    }

    void Update () {
        if (_left <= 0f)
            return;
        _left -= Time.deltaTime;
        _jolt = -_jolt;
        transform.position = _left > 0f ? _start + Vector3.down * _jolt : _start;
    }
}
