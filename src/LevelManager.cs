/*
 * Sends the object tagged Player to the LastCheckpoint position and zeroes its velocity; with no
 * tagged player or no checkpoint the calls throw.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    [field: SerializeField] public Transform LastCheckpoint { get; private set; }

    public void SpawnPlayerAtLastCheckpoint()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = LastCheckpoint.position;
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }
}
