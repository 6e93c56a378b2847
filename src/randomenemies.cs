using UnityEngine;

/// <summary>
/// Same spawner as randofriends, but around targit and with the "Enemy" tag.
/// </summary>
public class randomenemies : MonoBehaviour {

    public GameObject GO_Enemy;
    public Transform targit;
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
        xmin = targit.position.x - 40;
        xmax = targit.position.x + 40;
        zmin = targit.position.z - 40;
        zmax = targit.position.z + 40;


    }

    void InstantiateEnemy()
    {
        GameObject enemy = (GameObject)Instantiate(GO_Enemy);
        enemy.transform.position = new Vector3(Random.Range(xmin, xmax), targit.position.y, Random.Range(zmin, zmax));
        enemy.tag = "Enemy";
    }

    // Update is called once per frame
    void Update()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Enemy");
        if (Time.time > temptime + delaytime && gos.Length < maxenemies)
        {

            temptime = Time.time;
            InstantiateEnemy();
        }
    }
}
