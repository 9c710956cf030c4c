/*
 * Moves cube with the arrow keys or Space at a frame-rate-independent speed and plays a matching
 * clip on player's Animation. Only one key is honoured per frame, chosen by the order of the
 * else-if chain; with no key held, idle plays.
 */
using UnityEngine;

public class movetiger : MonoBehaviour
{
    public GameObject cube;
    public Transform player;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Up and Down move along world x, and Left and Right move along world z; at 5 units per
        // second, one 60 fps frame moves about 0.083.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            cube.transform.position = new Vector3(cube.transform.position.x + 5 * Time.deltaTime, cube.transform.position.y, cube.transform.position.z);
            player.GetComponent<Animation>().Play("walk");
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            cube.transform.position = new Vector3(cube.transform.position.x - 5 * Time.deltaTime, cube.transform.position.y, cube.transform.position.z);
            player.GetComponent<Animation>().Play("walk");
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            cube.transform.position = new Vector3(cube.transform.position.x, cube.transform.position.y, cube.transform.position.z + 5 * Time.deltaTime);
            player.GetComponent<Animation>().Play("walk");
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            cube.transform.position = new Vector3(cube.transform.position.x, cube.transform.position.y, cube.transform.position.z - 5 * Time.deltaTime);
            player.GetComponent<Animation>().Play("walk");
        }
        else if (Input.GetKey(KeyCode.Space))
        {
            // Space doubles the speed along +x and plays run, but any arrow key held at the same
            // time wins because it is tested first.
            cube.transform.position = new Vector3(cube.transform.position.x + 10 * Time.deltaTime, cube.transform.position.y, cube.transform.position.z);
            player.GetComponent<Animation>().Play("run");
        }
        else
        {
            // Idle plays on every frame without a listed key.
            player.GetComponent<Animation>().Play("idle");
        }
    }
}
