/*
 * Animates this object either as a pulsing Image alpha or as a pulsing scale pop that ends by
 * destroying the object. Both share the timer and the parameters, and Update serves the alpha
 * pulse first. A times value of zero or less runs until stopped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Effect: MonoBehaviour {
	private int _times = 1;
	private float _period = 2f;
	private float _start;
	private float _bound;
	private float timer;

	private Color base_color;
	private bool isRunningEffect;
	private bool isRunningPop;
	// Use this for initialization
	void Start () {
	
	}

	public void RunEffect(float period = 2f, int times = 1, float start = 0.1f, float bound = 1f) {
		// Keeps the first colour across restarts, so StopEffect restores the colour from before
		// the pulse.
		if (!isRunningEffect) base_color = gameObject.GetComponent<Image> ().color;
		_period = period;
		_times = times;
		_start = start;
		_bound = bound;
		timer = 0;
		isRunningEffect = true;
	}

	public void StopEffect() {
		gameObject.GetComponent<Image> ().color = base_color;
		timer = 0;
		isRunningEffect = false;
	}
	
	public void RunPop(float period = 2f, int times = 1, float start = 0.1f, float bound = 1f) {
		_period = period;
		_times = times;
		_start = start;
		_bound = bound;
		timer = 0;
		isRunningPop = true;
	}
	public void StopPop() {
		gameObject.transform.localScale = Vector3.zero;
		timer = 0;
		isRunningPop = false;
		DestroyImmediate (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (isRunningEffect) {
			timer += Time.deltaTime;
			// Example: period 2, start 0.1 and bound 1 give 0.1 at 0 s, 1 at 1 s and 0.1 at 2 s,
			// one cycle per period.
			float alpha = _start + (_bound-_start)*Mathf.PingPong(timer/(_period/2), 1);
			gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, alpha);
			if (_times > 0 && timer > _period * _times) {
				StopEffect();
				return;
			}
		}else if (isRunningPop) {
			timer += Time.deltaTime;
			float alpha = _start + (_bound-_start)*Mathf.PingPong(timer/(_period/2), 1);
			gameObject.transform.localScale = Vector3.one*alpha;
			if (_times > 0 && timer > _period * _times) {
				StopPop();
				return;
			}
		}
	}
}
