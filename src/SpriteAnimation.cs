using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SpriteAnimation shows the frames path_1 ... path_count on the object's image in turn, all of
/// them every period seconds.
/// </summary>
public class SpriteAnimation : MonoBehaviour {
	private Sprite[] sprites;
	private bool isPlaying;
	private bool _once;
	private float _period = 1f;
	private float timer;

	// Use this for initialization
	void Start () {
	
	}

	public void SetSprites(string path, int count) {
		sprites = new Sprite[count];
		for (int i = 0; i < count; i++) {
			sprites[i] = Resources.Load<Sprite> (path + "_" + (i + 1));
		}
		gameObject.AddComponent<Image> ().sprite = sprites[0];
		gameObject.GetComponent<Image> ().SetNativeSize ();
	}

	public void Play(float period, bool once) {
		_period = period;
		_once = once;
		timer = 0;
		isPlaying = true;
		gameObject.GetComponent<Image> ().enabled = true;
	}

	// Stops on the first frame; the image stays shown only if show.
	public void Stop(bool show) {
		isPlaying = false;
		gameObject.GetComponent<Image> ().sprite = sprites[0];
		gameObject.GetComponent<Image> ().enabled = show;
	}

	// Update is called once per frame
	void Update () {
		if (!isPlaying) {
			return;
		}
		timer += Time.deltaTime;
		if (_once && timer >= _period) {
			Stop (true);
			return;
		}
		gameObject.GetComponent<Image> ().sprite = sprites[(int)(timer / _period * sprites.Length) % sprites.Length];
	}
}
