/*
 * Spins the cube at fixed per-axis rates and turns its collisions into game events: goal, wall and
 * star tags are passed to the Game component on the main camera, and a star is also hidden and
 * marked with an effect.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float x_speed;
    public float y_speed;
    public float z_speed;

    public GameObject magicEffect;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(x_speed * Time.deltaTime,
                            y_speed * Time.deltaTime,
                            z_speed * Time.deltaTime);
    }

    /// <summary>
    /// Velocity is zeroed after every collision, tagged or not, so contacts leave the cube with no
    /// leftover motion.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Goal")
        {
            Camera.main.GetComponent<Game>().addGoal();
        }
        else if (collision.collider.tag == "Wall")
        {
            Camera.main.GetComponent<Game>().endGame();
        }
        else if (collision.collider.tag == "Star")
        {
            Instantiate(magicEffect, collision.collider.gameObject.transform.position, Quaternion.identity);
            collision.collider.gameObject.SetActive(false);
            Camera.main.GetComponent<Game>().addStar();
        }

        // Reset velocity
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
}
