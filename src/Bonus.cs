/*
 * Runs one reel of bonus items as UI children. initBonus builds the item list. spinBonus starts
 * the spin after 0.2 s and later sets the stop target. FixedUpdate scrolls the items down, moving
 * the bottom item to the top, until the target sits in list slot 2; it then sends onBonusStopped
 * to the object named GameObject. runEffect, stopEffect and startAdjust all address list slot 2 -
 * _adjust.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bonus : MonoBehaviour {
	private const float ITEM_HEIGHT = 150;
	private const float ITEM_TIME = 0.1F;

	private bool isSpinning;
	private bool isAdjusting;
	private float speed;
	private int _stop = 0;
	private int _adjust = 0;
	public ArrayList items;

	private AudioSource audioSource;
	private AudioClip audioClip;

	// Use this for initialization
	void Start () {
	
	}

	public void initBonus(string theme, int[] bonus, int shift = 0, AudioSource audio = null, AudioClip clip = null) {
		_adjust = 0;
		items = new ArrayList ();
		// Example: with five values and shift 0, k runs 4,0,1,2,3 at y = -150,0,150,300,450, so
		// the value at index shift starts at y 0.
		for (int i = shift - 1; i < bonus.Length + shift - 1; i++) {
			int k = ((i + bonus.Length) % bonus.Length);
			GameObject go = new GameObject (this.name+"_"+k);
			go.AddComponent<Item>().SetItem(theme, k, bonus[k], true);
			go.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/theme_"+theme+"/bonus_"+bonus[k]);
			go.GetComponent<Image> ().SetNativeSize ();
			go.transform.localScale = new Vector3(1f, 1f, 1f) * 0.95f;
			go.transform.SetParent (transform, false);
			go.transform.localPosition = new Vector3 (0, (((i-shift+1) + bonus.Length)%bonus.Length - 1) * ITEM_HEIGHT, 0);
			items.Add (go);
		}
		isSpinning = false;
		isAdjusting = false;
		this.audioSource = audio;
		this.audioClip = clip;
	}
	
	public void spinBonus(float delay, int index) {
		_stop = -1;
		StartCoroutine(startBonus(delay, index));
	}

	public void stopBonus (float delay, int index) {
		StartCoroutine (breakBonus (delay, index));
	}

	IEnumerator startBonus(float delay, int index) {
		yield return new WaitForSeconds (0.2f);
		stopEffect (0);
		isSpinning = true;
		// With a negative speed, MoveTowards pushes the items up briefly before the speed rises
		// toward 1500 and they move down.
		speed = -600;
		stopBonus (delay, index);
	}

	IEnumerator breakBonus(float delay, int index) {
		yield return new WaitForSeconds (delay);
		_stop = index;
	}

	public void runEffect (int adjust = 0) {
		// Ignored during a spin or an adjust; the computed slot must fall inside the list.
		if (isSpinning || isAdjusting) {
			return;
		}
		((GameObject)items[2-_adjust+adjust]).GetComponent<Item>().runEffect(0);
	}

	public void stopEffect (int adjust = 0) {
		((GameObject)items[2-_adjust+adjust]).GetComponent<Item>().stopEffect ();
	}

	public void startAdjust(int adjust) {
		if (isSpinning) {
			return;
		}
		_adjust = adjust;
		isAdjusting = true;
	}
	
	void FixedUpdate ()
	{
		float deltaTime = Time.deltaTime;
		if (isSpinning) {
			// While no stop is set, this is the item count. Once a stop is set, it counts rows
			// from the index in slot 2 to the target. Example: with five items, slot 2 holding 3
			// and target 1, it gives 3, so the slowing branch runs.
			int fromIndex = (_stop < 0 && isSpinning) ? items.Count : ((_stop - ((GameObject)items[2]).GetComponent<Item>().GetIndex()) + items.Count)%items.Count;
			if (fromIndex == 1 || fromIndex == 2 || fromIndex == 3 || fromIndex == 4) {
				speed = Mathf.MoveTowards (speed, 100, 1500 * deltaTime);
				for (int i = 0; i < items.Count; i++) {
					GameObject go = (GameObject)items[i];
					// Each item aims one row below its own slot, so the reel keeps moving down.
					// When the head is moved to the end, every index shifts by one and the targets
					// are renewed.
					Vector3 toPos = new Vector3 (go.transform.localPosition.x, (i-3) * ITEM_HEIGHT);
					go.transform.localPosition = Vector3.MoveTowards (go.transform.localPosition, toPos, deltaTime * speed);
				}
			}else if (fromIndex == 0) {
				for (int i = 0; i < items.Count; i++) {
					GameObject go = (GameObject)items[i];
					// Snaps the items so that slot 2 sits exactly at y 0.
					go.transform.localPosition = new Vector3 (go.transform.localPosition.x, (i-2) * ITEM_HEIGHT);
				}
				isSpinning = false;
				_stop = -1;
				_adjust = 0;
				GameObject.Find("GameObject").SendMessage("onBonusStopped");
			}
			else {
				speed = Mathf.MoveTowards (speed, 1500, 3000 * deltaTime);
				for (int i = 0; i < items.Count; i++) {
					GameObject go = (GameObject)items[i];
					Vector3 toPos = new Vector3 (go.transform.localPosition.x, (i-3) * ITEM_HEIGHT);
					go.transform.localPosition = Vector3.MoveTowards (go.transform.localPosition, toPos, deltaTime * speed);
				}
			}
			if (fromIndex == 0) {
				return;
			}
			GameObject Head = (GameObject)items [0];
			GameObject Tail = (GameObject)items [items.Count - 1]; 
			// Three rows below the centre, the head goes after the tail, one row above it, and the
			// clip plays once.
			if (Head.transform.localPosition.y <= -450) {
				items.Remove (Head);
				items.Add (Head);
				Head.transform.localPosition = new Vector3 (Head.transform.localPosition.x, Tail.transform.localPosition.y + ITEM_HEIGHT);
				if (audioSource != null) {
					audioSource.PlayOneShot (audioClip);
				}
			}
		} else if (isAdjusting) {
			// The adjust moves the reel _adjust rows up, so list slot 2 - _adjust sits at the centre.
			for (int i = 0; i < items.Count; i++) {
				GameObject go = (GameObject)items[i];
				go.transform.localPosition = new Vector3 (go.transform.localPosition.x, (i - 2 + _adjust) * ITEM_HEIGHT);
			}
			isAdjusting = false;
		}

	}
}
