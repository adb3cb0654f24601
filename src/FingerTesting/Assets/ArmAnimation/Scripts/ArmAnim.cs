using UnityEngine;

public class ArmAnim : MonoBehaviour {

    public bool control = false;
    public bool set = false;
    public GameObject player;

    //Animator component attached to our sprite
    private Animator anim;

    private Vector3 preScale;
    public RPBController RPBController;

    // Use this for initialization
    void Start () 
    {
        anim = gameObject.GetComponent<Animator>();
        preScale = transform.localScale;
    }

    // Update is called once per frame
    void Update () 
    {
        // Animator "state" is rewritten every frame: 1 while the arm is shown, 0 otherwise.
        if (set == true)
        {
            anim.SetInteger("state", 1);
        }
        else
        {
            anim.SetInteger("state", 0);

        }
    }

    public void setShow() //show arm
    {
        gameObject.SetActive(true);
        set = true;
        transform.localScale = preScale;
    }

    /// <summary>
    /// Restores the scale captured in Start, then hides the arm.
    /// </summary>
    public void setAnim() //set arm to pic
    {
        set = false;
        transform.localScale = preScale;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the arm in state 0 but keeps whatever scale it currently has.
    /// </summary>
    public void setDead() //set arm to dead
    {
        gameObject.SetActive(true);
        set = false;
    }
    
}
