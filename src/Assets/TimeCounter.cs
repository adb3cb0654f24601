using UnityEngine;

public class TimeCounter : MonoBehaviour
{
	private int time_int;

	// Start is called before the first frame update
	void Start()
	{
		InvokeRepeating("timer", 1f, 1f);
	}

	// Update is called once per frame
	void Update()
	{
	}

	void timer()
	{
		time_int++;
		print(time_int);
		// Invincibility lasts five one-second ticks. The counter then destroys itself so this runs
		// once.
		if (time_int == 5)
		{
			GameObject.Find("Props").GetComponent<PropScript>().InvincibilityStat = false;
			GameObject.Find("GameObject").GetComponent<gamerule>().LifeNum();
			Destroy(gameObject);
		}
	}
}
