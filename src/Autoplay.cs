using UnityEngine;

public class Autoplay : MonoBehaviour
{
    public float max_speed = 6f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The walls come from the Game on the main camera, as Player reaches it.
        Game game = Camera.main.GetComponent<Game>();
        GameObject next = nearestWallAhead(game.walls1, null);
        next = nearestWallAhead(game.walls2, next);
        if (next == null)
        {
            return;
        }

        // The gap sits at the wall's own x, its halves aperture units either side. The cube moves
        // towards it by at most max_speed units a second.
        float step = max_speed * Time.deltaTime;
        float x = transform.position.x;
        float gap = next.transform.position.x;
        if (gap > x + step)
        {
            x += step;
        }
        else if (gap < x - step)
        {
            x -= step;
        }
        else
        {
            x = gap;
        }
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    // Returns the active wall nearest in front of the cube, or best where none of walls is nearer.
    private GameObject nearestWallAhead(GameObject[] walls, GameObject best)
    {
        foreach (GameObject wall in walls)
        {
            float z = wall.transform.position.z;
            if (wall.activeInHierarchy && z >= transform.position.z && (best == null || z < best.transform.position.z))
            {
                best = wall;
            }
        }
        return best;
    }
}
