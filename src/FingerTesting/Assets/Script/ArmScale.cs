/*
 * Changes this object's local z scale by one frame's step per call: up at 200 per second to about
 * 600, or down at 600 per second to about 250. The reset restores the starting scale.
 */
using UnityEngine;

public class ArmScale : MonoBehaviour {

    private Vector3 arm;
    private Vector3 preScale;

    private float speed = 200;
    private float speed_1 = 600;
    private bool can_scaleup = true;

    // Use this for initialization
    void Start () 
    {
        preScale = transform.localScale;
    }

    public void ArmScaleReset()
    {
        transform.localScale = preScale;
    }

    public void ArmScaleUp() //arm scale change slow
    {
        // Checks the z saved by the previous call, so one step can go past the limit.
        if (arm.z<=600)
        {
             arm = transform.localScale;
             arm.z += speed * Time.deltaTime;
             transform.localScale = arm;
        }
    }

    public void ArmScaleDown() //arm scale change quick
    {
        // arm stays zero until ArmScaleUp has run, so shrinking does nothing before the first
        // growth.
        if (arm.z>=250)
        {
            arm = transform.localScale;
            arm.z -= speed_1 * Time.deltaTime;
            transform.localScale = arm;
        }
    }
}
