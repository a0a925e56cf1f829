using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Reel is a vertical strip of item images, one row of 100 units per stop, that scrolls down,
/// brakes and settles with its stop at the centre, the stop after it above and the stop before it
/// below.
/// </summary>
public class Reel : MonoBehaviour {
	private const float ITEM_HEIGHT = 100;
	private const float SPEED = 25;
	private const float ADJUST_TIME = 0.3f;

	private int _machine;
	private int _reel;
	private GameObject[] items;
	// the stop at the centre; it grows as the strip scrolls down
	private float position;
	private bool isSpinning;
	private bool isMoving;
	private float from;
	private float to;
	private float duration;
	private float timer;
	private string message;

	// Use this for initialization
	void Start () {
	
	}

	public void initReel(string theme, int machine, int reel, int[] items, int index) {
		_machine = machine;
		_reel = reel;
		this.items = new GameObject[items.Length];
		for (int k = 0; k < items.Length; k++) {
			GameObject go = new GameObject (this.name+"_"+k);
			go.AddComponent<Item>().SetItem(theme, k, items[k]);
			go.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/theme_"+theme+"/item_"+items[k]);
			go.GetComponent<Image> ().SetNativeSize ();
			go.transform.SetParent (transform, false);
			this.items[k] = go;
		}
		position = index;
		isSpinning = false;
		isMoving = false;
		layout ();
	}

	public void spinReel(float delay) {
		StartCoroutine (startReel (delay));
	}

	public void stopReel(float delay, int index) {
		StartCoroutine (breakReel (delay, index));
	}

	IEnumerator startReel(float delay) {
		yield return new WaitForSeconds (delay);
		isSpinning = true;
	}

	IEnumerator breakReel(float delay, int index) {
		yield return new WaitForSeconds (delay);
		// The target lies two stops ahead or more, so the strip keeps going down while it slows,
		// and the brake takes as long as the distance at full speed allows: under 4 s.
		int ahead = (int)position + 2;
		int target = ahead + ((index - ahead) % items.Length + items.Length) % items.Length;
		isSpinning = false;
		moveTo (target, 2 * (target - position) / SPEED, "onReelStopped");
		// onReelBroke unpacks the machine from the hundreds and the tens, and the reel from the units.
		GameObject.Find("GameObject").SendMessage("onReelBroke", _machine * 100 + _machine * 10 + _reel);
	}

	// Nudges the strip by one stop, so that row 1 - adjust comes to the centre.
	public void startAdjust(int adjust) {
		moveTo (position - adjust, ADJUST_TIME, "onReelAdjusted");
	}

	// Runs the item effect on the stop shown offset rows from the centre.
	public void runEffect(int offset) {
		int k = ((Mathf.RoundToInt (position) + offset) % items.Length + items.Length) % items.Length;
		items[k].GetComponent<Item>().runEffect();
	}

	private void moveTo(float target, float time, string method) {
		from = position;
		to = target;
		duration = time;
		timer = 0;
		message = method;
		isMoving = true;
	}

	void Update () {
		if (isMoving) {
			timer += Time.deltaTime;
			float t = Mathf.Min (timer / duration, 1f);
			// Eases out: as fast as the spin at first, then slower until it rests on the target.
			position = from + (to - from) * (1 - (1 - t) * (1 - t));
			if (t >= 1) {
				isMoving = false;
				position = (Mathf.RoundToInt (to) % items.Length + items.Length) % items.Length;
				GameObject.Find("GameObject").SendMessage(message, _machine * 10 + _reel);
			}
			layout ();
		} else if (isSpinning) {
			position = (position + SPEED * Time.deltaTime) % items.Length;
			layout ();
		}
	}

	// Places stop k (k - position) rows above the centre, wrapped into the strip around it.
	private void layout() {
		int n = items.Length;
		for (int k = 0; k < n; k++) {
			float row = ((k - position) % n + n + n / 2f) % n - n / 2f;
			items[k].transform.localPosition = new Vector3 (0, row * ITEM_HEIGHT, 0);
		}
	}
}
