/*
 * Plays the pistol-draw, shot and stab clips through one AudioSource. Each call replaces the clip
 * and restarts playback, so a new sound cuts off the previous one.
 */
using UnityEngine;

public class CH_PlayerSoundManager : MonoBehaviour
{

    public AudioSource audioSource;

    public AudioClip acPistolDraw;
    public AudioClip acShoot;
    public AudioClip acStab;

    public void PlayPistolDrawSound()
    {
        audioSource.clip = acPistolDraw;
        audioSource.Play();
    }

    public void PlayShootSound()
    {
        audioSource.clip = acShoot;
        audioSource.Play();
    }

    public void PlayStabSound()
    {
        audioSource.clip = acStab;
        audioSource.Play();
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
