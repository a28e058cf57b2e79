/*
 * Fires an enemy's hitscan shot at the player. Each frame the player is re-found by tag. A shot is
 * fired when fireRate is zero, the cooldown has passed, and the enemy's x minus the player's x is
 * below 13. Shoot casts a 2D ray toward the player and spawns trail and muzzle effects at most
 * effectSpawnRate times per second. A hit on the player lowers the static player health.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour {
    public int damage = 20; //stetni impact koji se predaje playeru
    public float fireRate;
    public LayerMask whatToHit;
    private float timeToSpawnEffect;
    public Transform firePoint;
    private Transform player;
    public Transform BulletTrailPrefab;
    public Transform MuzzleFlash; 
    /// <summary>
    /// The first shot can come 0.65 s after start; each later shot moves this 0.5 s past Time.time.
    /// </summary>
    private float timeToFire = 0.65f;
    public float effectSpawnRate = 10f;         //racuna EnemyBullet spawn
    private AudioSource PistolSound;
    
    void Awake()
    {
        player = GameObject.FindWithTag("Player").transform;
        PistolSound = GameObject.FindGameObjectWithTag("PistolSound").GetComponent<AudioSource>(); 
    }
    void Update()
    {
        player = GameObject.FindWithTag("Player").transform;
        if (fireRate == 0)
        {
            if ((transform.position.x - player.position.x < 13) && Time.time > timeToFire)
            {
                timeToFire = Time.time + 0.5f;
                Shoot();
                PistolSound.Play(); 
            }
        }
    }
    void Shoot()
    {        //vektori
        Vector2 firePointPosition = new Vector2(firePoint.position.x, firePoint.position.y);     //the start of the ray. 2D physicas only
        Vector2 playerPosition = new Vector2(player.position.x, player.position.y);                 //player koji ce se gadjat 
        RaycastHit2D hit = Physics2D.Raycast(firePointPosition, playerPosition - firePointPosition, 100, whatToHit);  //100units distance

        if (Time.time >= timeToSpawnEffect)
        {
            Effect();
            // With effectSpawnRate 10 the next effect is allowed 0.1 s later; shots are 0.5 s
            // apart, so by default every shot draws its effects.
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;    //racuna vrijeme za EnemyBullet spawn
        }

        if (hit.collider)
        {
            Debug.LogError("Enemy hit >" + hit.collider.name + "< and did " + damage + " damage"); // debuging
            if (hit.collider.tag == "Player")   //ako je pogodjen igrac
            {
                Debug.LogError("Enemy hit!");  //hit
                PlayerStats.DamagePlayer(damage);
            }
        }
        
    }
    void Effect()
    {
        Instantiate(BulletTrailPrefab, firePoint.position, firePoint.rotation);      //da se spawna na nisanu
        Instantiate(MuzzleFlash, firePoint.position, firePoint.rotation);
    }

}
