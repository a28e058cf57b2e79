/*
 * Sets off a bomb's explosion on any trigger contact: plays an audio source found by tag and
 * raises the Animator's flag for 0.4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bomb : MonoBehaviour {
    private AudioSource explosionSound;
    private Animator explosionAnimation;

    IEnumerator OnTriggerEnter2D(Collider2D col)
    {
        // The player's own contact kills at once; any contact sets the explosion off.
        if (col.tag == "Player")
        {
            PlayerStats.HEALTH = 0;
        }
        explosionSound = GameObject.FindGameObjectWithTag("Expl").GetComponent<AudioSource>(); 
        explosionSound.Play();
        explosionAnimation = GetComponent<Animator>(); 
        explosionAnimation.SetBool("TriggerBool", true); 
        // The handler runs as a coroutine, so this wait only delays the flag reset.
        yield return new WaitForSeconds(0.4f); 
        explosionAnimation.SetBool("TriggerBool", false); 
    }
}
