/*
 * On trigger contact, plays the source tagged music and deletes itself, so it fires once.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {
    private AudioSource music; 
	private void OnTriggerEnter2D(Collider2D collision)
	{
	    music = GameObject.FindGameObjectWithTag("music").GetComponent<AudioSource>();
	    music.Play();
        Destroy(gameObject);
	}
}
