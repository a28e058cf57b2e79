using UnityEngine;

public class EnemyRotateArm : MonoBehaviour
{
	public Transform player;
    public Transform arm;
    public int rotationOffset = 90;

    void Awake()
    {
        player = GameObject.FindWithTag("Player").transform;
    }
    // Update is called once per frame
    void Update()
    {
        // The player is looked up again every frame because a respawn replaces the object tagged
        // "Player".
        player = GameObject.FindWithTag("Player").transform;

        // calculate the direction in wich to shoot (from player to target)
        Vector3 difference = player.position - arm.position;
        difference.Normalize();

        // calculate rotation z in degrees
        float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;

        // rotate the player to look at the target
        arm.rotation = Quaternion.Euler(0.0f, 0.0f, rotationZ + rotationOffset);
    }
}
