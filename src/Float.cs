/*
 * Bobs this object's local y between a base and base plus height, slowing as it nears the top,
 * until StopFloat snaps y to a given value. Repeat RunFloat calls are ignored while it floats.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Float : MonoBehaviour {
	private bool isFloating;
	private float _period;
	private float _base;
	private float _height;
	private float timer;
	// Use this for initialization
	void Start () {
	
	}

	public void RunFloat(float period = 2f, float start = 0f, float height = 50f) {
		if (isFloating) {
			return;
		}
		_period = period;
		_base = start;
		_height = height;
		timer = 0f;
		isFloating = true;
	}

	public void StopFloat(float end = 0f) {
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, end, gameObject.transform.localPosition.z);
		timer = 0;
		isFloating = false;
	}

	// Update is called once per frame
	void Update () {
	    if (isFloating) {
            timer += Time.deltaTime;
            // y = base + height*(1 - (p-1)^2): with height 50, p = 0.5 gives 37.5.
            float coordy = _base + _height*-(Mathf.Pow(Mathf.PingPong(timer/(_period/2), 1)-1, 2)-1);
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, coordy, gameObject.transform.localPosition.z);
        }
	}
}
