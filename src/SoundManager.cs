/*
 * Wraps the scene's audio sources behind named play and stop calls, and keeps itself alive across
 * scene loads. One-shot effects are chosen through the enum passed to Play. Looping sounds (heli,
 * train, ambience, heartbeat, low health) set loop before starting through Methods.playSound.
 * Stopping uses AudioSource.Stop directly in some calls and Methods.stopSound in others.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public enum SOUND_ENUM{
		DIE,
		FIRE,
		PLAYER_HIT,
		
		
	}
	
	
	public AudioSource Die;
	public AudioSource Fire;
	public AudioSource PlayerHit;
	public AudioSource Heli;
	public AudioSource Train;
	public AudioSource Ambience;
	public AudioSource HeartBeat;
	public AudioSource LowHealth;
	// Use this for initialization
	void Start () {
	// Keeps this manager, and the sources on it, playing across scene changes.
	DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Play(SOUND_ENUM sound){
		
		
		// Each enum value maps to one source, and an unlisted value plays nothing.
		switch(sound){
		case SOUND_ENUM.DIE:
		
				Methods.playSound(Die);
		break;
		case SOUND_ENUM.FIRE:
				Methods.playSound(Fire);
		break;
		case SOUND_ENUM.PLAYER_HIT:
				Methods.playSound(PlayerHit);
		break;
		
		
		
		
		
		}
		
		
		
		
		
		
		
		
	}
	
	//===================================================================
	//HELI/TRAIN SOUNDS
	public void PlaySound(bool flag)
	{
		// True starts heli and train looping together, and false stops both at once.
		if(flag)
		{
			Heli.loop = true;
			Methods.playSound(Heli);
			
			Train.loop = true;
			Methods.playSound(Train);
		}
		else
		{
			Heli.Stop();
			Train.Stop();	
		}
	}
	public void PlayTrainSound()
	{
		Train.loop = true;
		Methods.playSound(Train);
	}
	
	public void PlayHeliSound()
	{
		Heli.loop = true;
		Methods.playSound(Heli);
	}
	
	public void PlayAmbienceSound()
	{
		Ambience.loop = true;
		Methods.playSound(Ambience);
	}
	
	public void PlayHeartSound()
	{
		HeartBeat.loop = true;
		Methods.playSound(HeartBeat); 
	} 
	
	public void PlayLowHealthSound()
	{
		LowHealth.loop = true;
		Methods.playSound(LowHealth);
	}
	
	/// <summary>
	/// Stops the heartbeat as well, since PlayHeartSound and PlayLowHealthSound start the two
	/// separately.
	/// </summary>
	public void StopLowHealthSound()
	{
		LowHealth.Stop();
		HeartBeat.Stop();
	}
	
	//===================================================================
	//FIRE
	public void stopFireSound()
	{
		Methods.stopSound(Fire);
	}
	
	public void changePitchFireSound(float pitch)
	{
		// The pitch stays on the Fire source for later plays, because nothing here resets it.
		Fire.pitch = pitch;
	}
	
	//===================================================================
	//HELI SOUND
	public void StopHeliSound()
	{
		Methods.stopSound(Heli);	
	}
}
