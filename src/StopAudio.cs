/*
 * On start, plays the GameState-tagged object's audio and stops the heartbeat, low-health and
 * ambience sounds on the SoundManager component.
 */
using UnityEngine;

public class StopAudio : MonoBehaviour {
    private void Start() {
        // Nothing plays or stops when no object is tagged SoundManager; each following line
        // repeats the tag search.
        if (GameObject.FindGameObjectWithTag("SoundManager") != null) {
            GameObject.FindGameObjectWithTag("GameState").GetComponent<AudioSource>().Play();
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().HeartBeat.Stop();
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().LowHealth.Stop();
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().Ambience.Stop();
        }
    }
    /// <summary>
    /// Empty: all the work happens once in Start.
    /// </summary>
    private void Update() {
    }
}
