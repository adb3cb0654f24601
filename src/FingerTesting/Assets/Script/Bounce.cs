/*
 * Moves the object 45 units forward along z at 450 units per second whenever a control flag is
 * set, and clears all three flags on landing.
 */
using UnityEngine;

public class Bounce : MonoBehaviour {

    public bool control_1 = false;
    public bool control_2 = false;
    public bool control_3 = false;

    private Vector3 desPosition;
    private float speed = 450f;
    private bool move;

    void Update()
    {
        if (move == false && (control_1 || control_2 || control_3)) //jump to the next wood
        {
            desPosition = transform.position + new Vector3(0, 0, 45);
            move = true;
        }
        if (move == true)
        {
            desPosition.x = transform.position.x;
            desPosition.y = transform.position.y;
            // At 60 frames a second each step covers 7.5 units, so one jump takes 6 frames, and
            // the last step lands exactly on the target.
            transform.position = Vector3.MoveTowards(transform.position, desPosition, speed * Time.deltaTime);
            if (transform.position == desPosition) //landed
            {
                control_1 = false;
                control_2 = false;
                control_3 = false;
                move = false;
            }
        }
    }
}
