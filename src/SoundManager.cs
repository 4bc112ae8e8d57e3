/*
 * Provides one shared sound player. Awake stores this component in the static instance and applies
 * the stored mute preference. Callers pass one of the index constants to PlaySound, which plays
 * the matching clip one-shot on the attached AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public AudioClip starCollectionSound;
	public AudioClip colisionSound;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	public AudioClip goSound;

	/// <summary>
	/// Set only in Awake, so calls through it fail until this object has awoken.
	/// </summary>
	public static SoundManager instance=null;
	/*Sound Index list for globaly calling */
public const int STAR_COLLECT=0;
public const int PLANE_CRASH_SOUND=1;
public const int LEVEL_COMPLETE_SOUND=2;
public const int LEVEL_FAIL_SOUND=3;
public const int GO_SOUND=4;


	void Awake () {
		
		instance = this;
		SwitchSoundState();

	}
	
	void Start () {
	
	}
	
	/// <summary>
	/// Can be called again after the preference changes to re-apply muting.
	/// </summary>
	public void SwitchSoundState()
	{
		if(PlayerPrefManager.GetSoundState())
		{
			this.audio.mute=false;
		}
		else
		{
			this.audio.mute=true;
		}
	}
	public void PlaySound(int id)
	{
		// An id not listed below plays nothing.
		switch(id){
		case(STAR_COLLECT):
			this.audio.PlayOneShot(starCollectionSound);
			break;
		case(PLANE_CRASH_SOUND):
			this.audio.PlayOneShot(colisionSound);
			break;
		case(LEVEL_COMPLETE_SOUND):
			this.audio.PlayOneShot(levelCompleteSound);
			break;
		case(LEVEL_FAIL_SOUND):
			this.audio.PlayOneShot(levelFailSound);
			break;
		case(GO_SOUND):
			this.audio.PlayOneShot(goSound);
			break;
		}
	}
	

	public void StopSound()
	{
		if( this.audio.isPlaying)
		{
			this.audio.Stop ();
		}
	}
	void Update () {
	
	}
}
