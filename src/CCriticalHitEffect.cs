/*
 * Plays its hit sound once, at full volume, where it spawns.
 */
using UnityEngine;

public class CCriticalHitEffect : MonoBehaviour
{
    public AudioClip hitEffect;
	void Start ()
	{
	    CGameSound.PalyEffectSound(hitEffect, transform.position, 1.0f);
	}
	
	void Update ()
	{
	
	}
}
