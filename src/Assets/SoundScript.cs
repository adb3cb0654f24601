using UnityEngine;

public class SoundScript : MonoBehaviour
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

	/// <summary>
	/// Removes this object on the second tick, about two seconds after Start.
	/// </summary>
	void timer()
	{
		time_int++;
		if (time_int == 2)
		{
			CancelInvoke("timer");
			Destroy(gameObject);
		}
	}
}
