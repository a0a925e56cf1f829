/*
 * Shows a long in the attached Text with thousands separators, counting up toward the target every
 * 30th fixed tick while a lower target is shown at once; each step can send a sound message, and
 * reaching the target tells the object named GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Number : MonoBehaviour {

	long _number;  
	long _current; 

    int timer;

    AudioClip _clip; 
    string _method;


	void Start () {

	}

    public void SetAudio( string method_name, AudioClip clip)
    {
        _method = method_name;
        _clip = clip;
    }

	public void SetNumberWithAnimation(long number)
    {

        _number = number;

            if (_number < _current)
        {
            _current = _number;
            GetComponent<Text>().text = string.Format("{0:#,###0}", _current);
        }
        
	}

    public void SetNumber(long number)
    {
        _current = number;
        _number = number;

			GetComponent<Text>().text = string.Format("{0:#,###0}", _current); 
    }

    void FixedUpdate()
    {
        timer = (timer + 1) % 30;
        if (timer > 0) return;

		if (_number > _current)
        {
			
			// The step shrinks as the gap closes: a gap of 800 adds 321, 75 adds 31, 40 adds 3,
			// anything smaller adds 1.
			if (_number - _current > 700) _current += 321;
            else if (_number - _current > 70) _current += 31;
			else if (_number - _current > 30) _current += 3;
            else _current ++;


			GetComponent<Text>().text = string.Format("{0:#,###0}", _current); 

            if (_method != string.Empty && _clip) GameObject.Find("GameObject").SendMessage(_method, _clip);

            if (_number == _current) GameObject.Find("GameObject").SendMessage("onNumberAnimationEnded");
		}

	}
}
