using UnityEngine;

public class ArmRotation : MonoBehaviour {
    public Vector3 EnemyPos;
    public int rotationOffset = 90; 
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
	   // calculate the direction in wich to shoot (from player to target)
        GameObject target = FindClosestEnemy();
        if (target == null)
        {
            return;
        }
	    EnemyPos = target.transform.position;
        // A null return means no object is tagged "Enemy", so the arm keeps its last rotation.
        Vector3 difference = EnemyPos - transform.position;
        difference.Normalize();

        // calculate rotation z in degrees
        float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;

        // rotate the player to look at the target
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, rotationZ + rotationOffset);
	}

    public GameObject FindClosestEnemy()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            // Squared distance is enough for comparing distances and skips the square root.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }
}
