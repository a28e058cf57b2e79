using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameMaster : MonoBehaviour {
    public static GameMaster gm;                 //GameMaster ucitane scene
    public static float spawnDelay = 2;          //sekunde do novog playera
    public static int deadCounts;
    public static int score;                     //ubijeni tenkovi u endless modu
    public Transform playerPrefab;
    public Transform spawnPoint;

    void Awake()
    {
        gm = this;
    }

    public static void KillPlayer(PlayerStats player)
    {
        deadCounts++;
        Destroy(player.gameObject);
        // HEALTH is reset at once, so the dying player's last Update shows all hearts again and the
        // new player's Awake finds them by tag.
        PlayerStats.HEALTH = 100;
        gm.StartCoroutine(gm.RespawnPlayer());
    }

    IEnumerator RespawnPlayer()
    {
        yield return new WaitForSeconds(spawnDelay);
        Instantiate(playerPrefab, spawnPoint.position, spawnPoint.rotation);
    }

    public static void KillEnemy(EnemyStats enemy)
    {
        Destroy(enemy.gameObject);
        score++;
    }

    public static void ShowVideo()
    {
        Advertisement.Show("video");
    }
}
