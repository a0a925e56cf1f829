/*
 * Pages the first child of a ScrollRect horizontally, with page p at content x =
 * width*(pages-1-2(p-1)), so page 1 sits furthest right and pages are 2*width apart. Buttons,
 * quick swipes and slow drags each set a target page that Update lerps the content toward. _start
 * holds the content x that CurrentPage reads. SetPages must run first because it fetches the
 * content and width. Optional prev/next buttons are disabled at the ends, and page turns can send
 * a sound message to the object named GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class Paging : MonoBehaviour, IEventSystemHandler ,IDragHandler, IEndDragHandler, IBeginDragHandler
{
	private int _pages = 1;
	private bool _lerp;
	private bool _drag;
private int _target = 1;
    private float _width;
    private int _timer;
    private float _start;
    private float _threshold = 100.0f;
    private Transform _content;

    private GameObject NextButton;
    private GameObject PrevButton;

    private string _method;
    private AudioClip _clip;

	// Use this for initialization
	void Start () {

        // Inertia is off so that, after a drag, only the lerp in Update moves the content.
        gameObject.GetComponent<ScrollRect>().inertia = false;

	}
    public void SetPages(int pages, float width, GameObject Prev = null, GameObject Next = null, int page = 1)
    {

        _pages = pages;
        _width = width;
        // The swipe threshold is 100 or a quarter of the width, whichever is smaller; a width of
        // 240 gives 60.
        _threshold = Mathf.Min(100, _width / 4);

		_content = gameObject.transform.GetChild (0);

        NextButton = Next;
        PrevButton = Prev;

        if (NextButton) NextButton.GetComponent<Button>().onClick.AddListener( () =>
            {
                NextPage();
            } );
        if (PrevButton) PrevButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                PrevPage();
            });

        Adjust(page);

    }

    public void SetAudio(string method_name, AudioClip clip)
    {
        _method = method_name;
        _clip = clip;
    }

    public void ChangePages( int pages, int page = 0) {

        // A page of 0 keeps the current page, clamped to the new count; being on page 5 and
        // shrinking to 3 lands on page 3.
        if (page == 0) page = Mathf.Min( CurrentPage() , pages);
        _pages = pages;

        Adjust(page);

    }

    public void NextPage( bool fast = false)
    {
        // A fast call from a swipe skips the bound check, but the target below is still clamped to
        // the last page.
        if (fast || CurrentPage() < _pages)
        {
            if (_method != string.Empty && _clip) GameObject.Find("GameObject").SendMessage(_method, _clip);

            _lerp = true;
            _target = Mathf.Min(CurrentPage() + 1, _pages);

            if (NextButton)
            {
                if (_target == _pages) NextButton.GetComponent<Button>().interactable = false;
                else NextButton.GetComponent<Button>().interactable = true;
            }
            if (PrevButton) PrevButton.GetComponent<Button>().interactable = true;

            Debug.Log("Next Target: " + _target);
        }
    }

    public void PrevPage(bool fast = false)
    {
        if (fast || CurrentPage() > 1)
        {
            if (_method != string.Empty && _clip) GameObject.Find("GameObject").SendMessage(_method, _clip);

            _lerp = true;
            _target = Mathf.Max(CurrentPage() - 1, 1);
            if (PrevButton)
            {
                if (_target == 1) PrevButton.GetComponent<Button>().interactable = false;
                else PrevButton.GetComponent<Button>().interactable = true;
            }
            if (NextButton) NextButton.GetComponent<Button>().interactable = true;

            Debug.Log("Prev Target: " + _target);
        }
    }

    public void Adjust( int page)
    {
		// With 3 pages and width 200, page 1 puts x at 400, page 2 at 0 and page 3 at -400.
		_content.transform.localPosition = new Vector3(_width * (_pages - 1 - (2 * (page - 1))), _content.transform.localPosition.y, _content.transform.localPosition.z);
		_start = _content.localPosition.x;

        if (NextButton)
        {
            if (page == _pages) NextButton.GetComponent<Button>().interactable = false;
            else NextButton.GetComponent<Button>().interactable = true;
        }
        if (PrevButton)
        {
            if (page == 1) PrevButton.GetComponent<Button>().interactable = false;
            else PrevButton.GetComponent<Button>().interactable = true;
        }
    }

    public  int CurrentPage()
    {
        // This inverts the position formula: x = -400 with width 200 and 3 pages gives (2 - (-2))
        // / 2 = 2, plus 1 is page 3.
        float currentPage = ((_pages - 1) - (_start / _width)) / 2;
        Debug.Log("Current:" + (currentPage + 1));


        return Mathf.RoundToInt(currentPage + 1);
    }

	// Update is called once per frame
	void Update()
    {
        if ((!_lerp && !_drag) || _pages < 2) return;

		if (_lerp) {
            // _start tracks the content while it moves, so CurrentPage reports the page nearest
            // the in-flight position.
            _start = _content.localPosition.x;

			float position = Mathf.Lerp (_content.localPosition.x, _width * (_pages - 1 - (2 * (_target - 1)) ), Time.deltaTime * 10.0f);
			_content.localPosition = new Vector3 (position, _content.localPosition.y, 0);

			if (Mathf.Abs (position - _width * ( _pages - 1 - ( 2 * (_target - 1) ) ) ) < 0.005f)
            {
                _lerp = false;
            }
			
				}

        // _timer counts the frames of the drag so OnEndDrag can tell a quick swipe from a slow
        // drag.
        if (_drag) _timer++;

	}

    public void OnBeginDrag(PointerEventData eventData)
	{
        _lerp = false;

        _drag = true;
        _timer = 0;

		_start = _content.localPosition.x;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _drag = false;

        // A drag under 30 frames that moved farther than the threshold turns one page; moving left
        // (x decreasing) goes to the next page.
        if (_timer < 30)
        {
			if (Mathf.Abs(_start - _content.localPosition.x) > _threshold)
            {
				if (_start > _content.localPosition.x)
                {
                    NextPage(true);

                }
                else
                {
                    PrevPage(true);
                }
                return;
            }
        }

        // Otherwise snap to the page whose slot is nearest the current x; the starting distance
        // exceeds any real gap, so some page is always chosen.
        float _distance = _width * 2 * _pages;
        int _page = 0;
        for (int i = 0; i < _pages; i++)
        {
			float _distance_current = Mathf.Abs( _content.localPosition.x - _width * ( _pages - 1 - (2 * i) )  );
            Debug.Log("Distance (" + (i + 1) + "): " + _distance_current);
            if (_distance > _distance_current)
            {
                _page = i;
                _distance = _distance_current;
            }
        }

        _target = _page + 1;
        Debug.Log("Target: " + _target);

        _lerp = true;

    }

    public void OnDrag(PointerEventData eventData)
    {
        _lerp = false;
    }
}
