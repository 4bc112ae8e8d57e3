/*
 * Plays named effects on the attached AudioSource: one-shot with looping off, or the game-over
 * clip as the looping main clip.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

	public AudioClip Explosion;
	public AudioClip BalloonHit;
	public AudioClip BombDefuse;
	public AudioClip Jet;
	public AudioClip GameOver;
	public AudioClip Bg;

	public void  PlayExplosionSound()
	{
		audio.loop = false;
		audio.PlayOneShot(Explosion);
	}
	public void  PlayBalloonHitSound()
	{
		audio.loop = false;
		audio.PlayOneShot(BalloonHit);
	}
	public void  PlayJetSound()
	{
		audio.loop = false;
		audio.PlayOneShot(Jet);
	}
	public void  PlayBombDefuseSound()
	{
		audio.loop = false;
		audio.PlayOneShot(BombDefuse);
	}
	public void PlayGameOverSound()
	{
		// Looping stays on until a one-shot method turns it off again.
		audio.loop = true;
		audio.clip = GameOver;		
		audio.Play();
		}
	public void PlayBgSound()
	{}

}
