using UnityEngine;

public class EnemyStats : MonoBehaviour {
    public int minEnemyPosition = -20;        //minimalna Y os do koje tenk dolazi, dok padne

    [System.Serializable]
    public class EnemyStatistics
    {
        public int health = 40;
    }
    /// <summary>
    /// EnemyHealth is static and separate from stats.health, which is the value that is actually
    /// checked.
    /// </summary>
    public static int EnemyHealth = 60;
    public EnemyStatistics stats = new EnemyStatistics();

    public void DamagePlayer(int damage)
    {
        stats.health -= damage;
    }
    void Update()
    {
        //pad ispod minimalne pozicije
        if (transform.position.y <= minEnemyPosition)
        {
            Destroy(gameObject);
        }
        if(stats.health <= 0)
        {
            // KillEnemy keeps being called every frame until the enemy is destroyed.
            GameMaster.KillEnemy(this);
        }
    }
}
