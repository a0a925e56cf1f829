using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// TextAnimation blinks a text: its alpha goes from high to low and back once a second until it
/// is paused.
/// </summary>
public class TextAnimation : MonoBehaviour {
	private Text _text;
	private bool isBlinking;
	private float _high;
	private float _low;
	private float timer;

	// Use this for initialization
	void Start () {
	
	}

	public void StartBlink(Text text, float high, float low) {
		_text = text;
		_high = high;
		_low = low;
		timer = 0;
		isBlinking = true;
	}

	public void PauseBlink(float delay, float alpha) {
		StartCoroutine (pauseBlink (delay, alpha));
	}

	IEnumerator pauseBlink(float delay, float alpha) {
		yield return new WaitForSeconds (delay);
		isBlinking = false;
		if (_text) {
			_text.color = new Color (_text.color.r, _text.color.g, _text.color.b, alpha);
		}
	}

	// Update is called once per frame
	void Update () {
		if (!isBlinking) {
			return;
		}
		timer += Time.deltaTime;
		float alpha = _high + (_low - _high) * Mathf.PingPong (timer * 2f, 1f);
		_text.color = new Color (_text.color.r, _text.color.g, _text.color.b, alpha);
	}
}
