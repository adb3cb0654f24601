/*
 * Each time control is set, moves this object once between lanes x = 0, 25 and -25 (0 to 25, 25 to
 * -25, -25 to 25) and raises the matching flag on the Player's Bounce. control is then cleared,
 * even if x matched no lane.
 */
using UnityEngine;

public class Bounce1 : MonoBehaviour {

    public bool control = false;

	void Start () {

	}

    void Update()
    {
        if (control == true)
        {
            if (transform.position.x == 0) //line up
            {
                transform.position += new Vector3(25, 0, 0);
                GameObject.Find("Player").GetComponent<Bounce>().control_1 = true;
            }
            else if (transform.position.x == 25)
            {
                transform.position += new Vector3(-50, 0, 0);
                GameObject.Find("Player").GetComponent<Bounce>().control_2 = true;
            }
            else if (transform.position.x == -25) ////line up
            {
                transform.position += new Vector3(50, 0, 0);
                GameObject.Find("Player").GetComponent<Bounce>().control_3 = true;
            }
            control = false;
        }
    }
}
