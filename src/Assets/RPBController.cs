/*
 * Runs one side's timed hold. While the bar is awake and not paused, holding the pointer or the
 * active key fills the image at a rate drawn at press time, and releasing judges the fill. A
 * release with fill strictly between 0.75 and 0.86 succeeds, hands the turn to the other bar
 * through LRController and notifies gamerule. Any other release counts a miss and nudges the
 * player down. Filling to the top restarts the fill twice, tinting it yellow then red, and a third
 * overflow fires onLongClick and ends the attempt as a failure.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class RPBController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private float requiredHoldTime;

	public UnityEvent onLongClick;

	[SerializeField]
	private Image fillImage;

	public GameObject player;

	public Text textInd;
	public Text textInd2;

	public ArmScale arm;
	public ArmAnim anim;

	private bool pointerDown;
	private bool buttonDown;
	private float pointerDownTimer;
	private float RandomNumber;
	private bool arm_control;
	private int trialTimes;

	public bool sleep = true;
	public bool pause;
	public float speed = 10f;

	public Color original;

	public GameObject SuccessSound;
	public GameObject FailSound;

	public float max = 2f;
	public float min = 0.5f;

	private bool run = true;

	public void setRun(bool x)
	{
		run = x;
	}
	public bool getRun()
	{
		return run;
	}

	public void OnPointerDown(PointerEventData eventData)
	{

		if (!sleep && !pause)
		{
			pointerDown = true;
			// The fill-rate multiplier is drawn once per press, so the timing needed for success
			// changes with each attempt.
			RandomNumber = Random.Range(min, max);
			fillImage.color = original;
			GameObject.Find("GameObject").GetComponent<gamerule>().refreshTime();
		}
	}

	public void OnButtonDown()
	{
		if (!sleep && !pause)
		{
			buttonDown = true;
			RandomNumber = Random.Range(min, max);
			fillImage.color = original;
			GameObject.Find("GameObject").GetComponent<gamerule>().refreshTime();
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (!sleep && !pause)
		{
			GameObject.Find("GameObject").GetComponent<gamerule>().refreshTime();
			Reset();
		}
	}

	public void OnButtonUp()
	{
		if (!sleep && !pause)
		{
			GameObject.Find("GameObject").GetComponent<gamerule>().refreshTime();
			Reset();
		}
	}

	private void Start()
	{

	}

	private void Update()
	{
		if (run)
		{
			if (!sleep && !pause)
			{
				anim.set = true;
				if (pointerDown || GameObject.Find("RadialProgressBar").GetComponent<LRController>().BottonController())
				{
					// buttonDown makes a held key call OnButtonDown once rather than every frame.
					if (GameObject.Find("RadialProgressBar").GetComponent<LRController>().BottonController() && !buttonDown)
					{
						OnButtonDown();
					}
					textInd.text = string.Empty;
					textInd2.text = string.Empty;
					pointerDownTimer += Time.deltaTime;
					arm.ArmScaleUp();
					arm_control = true;
					// Image.fillAmount is clamped to 1, so this equality catches any overflow.
					if (fillImage.fillAmount == 1f)
					{
						if (trialTimes == 1 && arm_control)
						{
							arm.ArmScaleDown();
						}
						if (trialTimes < 2)
						{
							fillImage.fillAmount = 0f;
							pointerDownTimer = 0f;
							++trialTimes;
							if (trialTimes == 1)
							{
								fillImage.color = Color.yellow;
							}
							if (trialTimes == 2)
							{
								fillImage.color = Color.red;
							}
						}
						else
						{
							if (onLongClick != null)
							{
								onLongClick.Invoke();
							}
							Reset();
						}
					}
					// Example: with requiredHoldTime 2 and RandomNumber 1.5, a 1.1-second hold
					// gives 0.825, inside the success window.
					fillImage.fillAmount = pointerDownTimer * RandomNumber / requiredHoldTime;
				}

				else
				{
					// Once the key is no longer held, a key-started press is released through
					// OnButtonUp, which judges it.
					if (buttonDown)
					{
						OnButtonUp();
					}
					if (arm_control)
					{
						arm.ArmScaleDown();
					}
				}

			}

		}
	}

	private void Reset()
	{
		bool success = false;
		trialTimes = 0;
		pointerDown = false;
		buttonDown = false;
		if (fillImage.fillAmount > 0.75f && fillImage.fillAmount < 0.86f)
		{
			GameObject.Find("Player").GetComponent<Bounce1>().control = true;
			textInd.color = Color.green;
			textInd.text = "Success!";
			Instantiate(SuccessSound, transform.position, transform.rotation);
			success = true;
		}
		else
		{
			textInd.color = Color.red;
			textInd.text = "Fail...";
			GameObject.Find("GameObject").GetComponent<gamerule>().Miss();
			Instantiate(FailSound, transform.position, transform.rotation);
			// On failure, the player moves down by speed times the frame's deltaTime, a
			// single-frame step.
			player.transform.position -= new Vector3(0f, speed * Time.deltaTime, 0f);
		}
		pointerDownTimer = 0f;
		fillImage.fillAmount = pointerDownTimer / requiredHoldTime;

		if (success)
		{
			// NextControllRight must be read before Awake, since Awake overwrites it.
			int next_controller = GameObject.Find("RadialProgressBar").GetComponent<LRController>().NextControllRight;
			GameObject.Find("RadialProgressBar").GetComponent<LRController>().Awake(next_controller);
			GameObject.Find("GameObject").GetComponent<gamerule>().Touch();
			anim.setAnim();
		}
	}
}
