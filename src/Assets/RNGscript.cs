using UnityEngine;

public class RNGscript : MonoBehaviour
{
	public GameObject BlockPrefab;
	private int time_int;
	private int previous = 3;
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
		// The int upper bound is exclusive, giving -2..1. previous starts at 3, so the first pick
		// never repeats.
		int index = Random.Range(-2, 2);
		while (index == previous)
		{
			index = Random.Range(-2, 2);
		}
		transform.Translate(new Vector3(index * 10 + 5, 0f, 0f));
		Instantiate(BlockPrefab, transform.position, transform.rotation);
		transform.Translate(new Vector3(index * -10 - 5, 0f, 0f));
		previous = index;
	}
}
