using UnityEngine;

public class PlayHeliSound : MonoBehaviour {

    SoundManager _soundManager;

	// Use this for initialization
	void Start () {
		
    }
	
	// Update is called once per frame
	void Update () {
		
        
	}

    void OnEnable()
    {
        // Runs on every enable, so the helicopter sound restarts whenever this object is
        // re-enabled.
        _soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        _soundManager.PlayHeliSound();
    }



    void OnAnimation_start()
    {
        _soundManager.StopHeliSound();
    }
}
