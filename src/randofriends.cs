/*
 * Spawns copies of GO_Enemy tagged "PlayerFriend" at random x/z inside an 80×80 square around the
 * player, at the player's current height, one every delaytime seconds until maxenemies exist.
 */
using UnityEngine;

public class randofriends : MonoBehaviour {

    public GameObject GO_Enemy;
    public Transform player;
    public float delaytime;
    public float temptime;
    public int maxenemies;
    public float zmin;
    public float xmin;
    public float zmax;
    public float xmax;
    // Use this for initialization
    void Start()
    {
        temptime = Time.time;
        // The square is fixed in Start, so it does not follow the player later.
        xmin = player.position.x - 40;
        xmax = player.position.x + 40;
        zmin = player.position.z - 40;
        zmax = player.position.z + 40;


    }

    void InstantiateFriend()
    {
        GameObject friend = (GameObject)Instantiate(GO_Enemy);
        friend.transform.position = new Vector3(Random.Range(xmin, xmax), player.position.y, Random.Range(zmin, zmax));
        friend.tag = "PlayerFriend";
    }

    // Update is called once per frame
    void Update()
    {
        // Counts every object tagged "PlayerFriend", including any not spawned here.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("PlayerFriend");
        if (Time.time > temptime + delaytime && gos.Length < maxenemies)
        {

            temptime = Time.time;
            InstantiateFriend();
        }
    }
}
