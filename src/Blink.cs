/*
 * Fades a sprite overlay in and out over this object and pauses while the pointer is held on it.
 * startBlink must run first: it builds a transparent child Image, and Update then ping-pongs its
 * alpha. Pointer down hides the overlay and pauses it, and pointer up resumes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Blink : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	private GameObject cover;
	private bool isBlinking;
	private bool isPaused;
	private float _speed = 1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if (isPaused || !isBlinking) {
			return;
		}
		
		// Alpha follows global Time.time, not the start time: with speed 1 it climbs from 0 to 1
		// in 0.5 s and falls back in 0.5 s.
		float alpha = Mathf.PingPong (Time.time * 2f * _speed, 1f);
		this.cover.GetComponent<Image> ().color = new Color (1,1,1,alpha);
	}

	public void startBlink(string sprite, float speed = 1f) {
		if (isBlinking) {
			return;
		}
		_speed = speed;
		this.cover = new GameObject ();
		this.cover.AddComponent<Image>().sprite = Resources.Load<Sprite>(sprite);
		this.cover.GetComponent<Image> ().SetNativeSize ();
		this.cover.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		this.cover.transform.SetParent (transform, false);

		isBlinking = true;
	}

	public void pauseBlink() {
		if (!isPaused && isBlinking) {
			this.cover.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
			isPaused = true;
		}
	}

	public void resumeBlink() {
		isPaused = false;
	}

	public void OnPointerDown(PointerEventData data) {
		pauseBlink ();
	}

	public void OnPointerUp(PointerEventData data) {
		resumeBlink ();
	}
}
