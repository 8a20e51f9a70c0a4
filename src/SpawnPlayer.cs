using UnityEngine;

/// <summary>
/// Spawns one copy of the player prefab at the given transform on scene start.
/// </summary>
public class SpawnPlayer : MonoBehaviour
{

    public GameObject player;
    public Transform location;

    // Start is called before the first frame update
    void Start()
    {
        spawnPlayer();
    }

    public void spawnPlayer()
    {

        Instantiate(player, location.position, location.rotation);

    }

}
