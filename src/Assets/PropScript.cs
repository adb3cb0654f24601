/*
 * Handles two pickups that keys trigger while gamerule reports play: key 1 spends wood to launch
 * the player forward, and key 2 switches on invincibility. A launch is split over frames. Rocket
 * sets move and moveNum, the next Update fixes a destination moveNum units ahead on local z, and
 * later frames slide the player there at 450 units per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropScript : MonoBehaviour
{
	public GameObject player;
	public GameObject Prop_Rocket;
	public GameObject Prop_Invincibility;
	public GameObject InvincibilityEffect;
	public bool InvincibilityStat;
	public Text life;
	public GameObject RocketSound;

	private Vector3 curPosition;
	private Vector3 desPosition;
	private float speed = 450f;
	private float step;
	private bool move;
	private bool move_1;
	private float moveNum;

	// Start is called before the first frame update
	void Start()
	{

	}

	void Update()
	{
		step = speed * Time.deltaTime;
		// GetKey rather than GetKeyDown, so holding 1 retries every frame until the prop is
		// hidden; with no wood, each try only plays the sound.
		if (Input.GetKey(KeyCode.Alpha1) && Prop_Rocket.activeInHierarchy && GameObject.Find("GameObject").GetComponent<gamerule>().play == true)
		{
			Rocket(4);
		}

		if (Input.GetKeyDown(KeyCode.Alpha2) && Prop_Invincibility.activeInHierarchy && GameObject.Find("GameObject").GetComponent<gamerule>().play == true)
		{
			InvincibilityStat = true;
			Instantiate(InvincibilityEffect);
			life.text = "無敵";
			Prop_Invincibility.SetActive(false);

		}

		if (move == true)
		{
			curPosition = player.gameObject.transform.localPosition;
			desPosition.x = curPosition.x;
			desPosition.y = curPosition.y;
			desPosition.z = curPosition.z + moveNum;
			move = false;
			move_1 = true;
		}

		if (move_1 == true)
		{
			player.gameObject.transform.localPosition = Vector3.MoveTowards(player.gameObject.transform.localPosition, desPosition, step);
			// MoveTowards lands exactly on the target once it is within one step, so this equality
			// ends the slide.
			if (player.gameObject.transform.localPosition == desPosition)
			{
				move_1 = false;
			}
		}
	}

	private void Rocket(int n)
	{
		float WN = GameObject.Find("GameObject").GetComponent<gamerule>().WoodNumber;
		Instantiate(RocketSound);
		// Each wood unit buys 45 units of travel, capped at n: with 6 wood and n=4 the player
		// moves 180 and 2 wood remain, and with 3 wood it moves 135 and wood drops to 0.
		if (WN >= n)
		{
			moveNum = 45f * n;
			move = true;
			GameObject.Find("GameObject").GetComponent<gamerule>().WoodNumber -= n;
			Prop_Rocket.SetActive(false);

		}
		else if (WN < n && WN > 0)
		{
			moveNum = 45f * WN;
			move = true;
			GameObject.Find("GameObject").GetComponent<gamerule>().WoodNumber = 0;
			Prop_Rocket.SetActive(false);
		}
	}

}
