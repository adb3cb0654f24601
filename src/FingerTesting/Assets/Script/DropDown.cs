/*
 * While control is true, lowers the object 20 units per second along y, with no floor.
 */
using UnityEngine;

public class DropDown : MonoBehaviour {

    public bool control = false;

    private float speed = 20f;

    void Update()
    {
        if (control == true) //fall into the river
        {
            transform.position -= new Vector3(0, speed * Time.deltaTime, 0);
        }
    }
}
