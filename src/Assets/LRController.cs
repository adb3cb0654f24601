/*
 * Tracks which of two radial progress bars, left or right, has the turn, and which key drives it.
 * A successful bar calls Awake with NextControllRight, which wakes that bar, puts the other to
 * sleep and flips NextControllRight, so turns alternate. BottonController reports whether the
 * active side's key is held. CtrlPause and CtrlResume freeze or release both bars together.
 */
using UnityEngine;
using UnityEngine.UI;

public class LRController : MonoBehaviour
{
	/// <summary>
	/// 1 means the left bar and F key are active and 2 means the right bar and J key; any other
	/// value makes BottonController return false.
	/// </summary>
	public int ControllRight;
	public int NextControllRight;

	public Text RText;
	public Text LText;
	public ArmAnim RArm;
	public ArmAnim LArm;

	// Start is called before the first frame update
	void Start()
	{
		// The right side starts, so NextControllRight ends as 1.
		ControllRight = 2;

		if (ControllRight == 1)
		{
			NextControllRight = 2;
		}
		else if (ControllRight == 2)
		{
			NextControllRight = 1;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Awake(int Controller)
	{
		if (Controller == 1)
		{
			ControllRight = 1;
			GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().sleep = true;
			LArm.setShow();
			RText.text = "J";
			GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().sleep = false;
			LText.text = "Press!";
			NextControllRight = 2;
		}
		else if (Controller == 2)
		{
			ControllRight = 2;
			GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().sleep = false;
			RArm.setShow();
			RText.text = "Press!";
			GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().sleep = true;
			LText.text = "F";
			NextControllRight = 1;
		}
	}

	public bool BottonController()
	{
		if (ControllRight == 1)
		{
			return Input.GetKey(KeyCode.F);

		}
		else if (ControllRight == 2)
		{
			return Input.GetKey(KeyCode.J);

		}
		return false;
	}
	public void CtrlPause()
	{
		GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().pause = true;
		GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().pause = true;
	}
	public void CtrlResume()
	{
		GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().pause = false;
		GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().pause = false;
	}
}
