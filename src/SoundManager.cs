/*
 * Plays a clip on the object's AudioSource, picking it by name from the serialized list; First
 * throws if no clip has that name.
 */
using System.Linq;
using UnityEngine;

public class SoundManager : MonoBehaviour {

    [SerializeField] AudioClip[] _clips;

    public void Play (string name, bool loop = false, float delay = 0f, float volume = 1f) {
        var source = GetComponent<AudioSource>();
        source.clip = _clips.First(x => x.name == name);
        source.loop = loop;
        source.volume = volume;
        source.PlayDelayed(delay);
    }
}
