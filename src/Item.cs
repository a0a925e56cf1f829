using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pulsing highlight for a tile: scales the tile and fades a sprite overlay in and out, running for
/// _period seconds per requested repeat, or until stopped when no repeat is requested.
/// </summary>
public class Item : MonoBehaviour
{

    string _theme;
    int _index;
    int _type;
    int _times;

    float timerEffect;

    private float _period = 0.5f;

    float scale_base;

    bool isRunningEffect;
    bool isBonus;

    GameObject cover;

    /// <summary>
    /// Stores only what runEffect needs to build the overlay sprite path; the bonus flag picks the
    /// bonus_ sprite instead of item_.
    /// </summary>
    public void SetItem(string theme, int index, int type, bool bonus = false)
    {

        _theme = theme;
        _index = index;
        _type = type;

        isBonus = bonus;
    }

    public int GetIndex()
    {
        return _index;
    }

    /// <summary>
    /// Any running effect is stopped first so the old overlay is destroyed and the scale restored
    /// before a new base scale is read.
    /// </summary>
    public void runEffect(int times = 1)
    {
        // 実行中の場合は一度停止
        if (isRunningEffect || !cover) stopEffect();

        _times = times;

        cover = new GameObject("effect");

        if (isBonus)
        {
            cover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/theme_" + _theme + "/bonus_" + _type + "_on");
        }
        else
        {
            cover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/theme_" + _theme + "/item_" + _type + "_on");
        }
        cover.GetComponent<Image>().SetNativeSize();
        cover.transform.SetParent(transform, false);

        // The base scale is taken from the x axis and later applied to x and y, so the tile is
        // assumed uniformly scaled.
        scale_base = gameObject.transform.localScale.x;

        timerEffect = 0.0f;

        isRunningEffect = true;
    }

    public void stopEffect()
    {
        if (!isRunningEffect) return;

        Destroy(cover);
        cover = null;

        // A base of zero or less means no effect ever started, so the scale is left alone.
        if (scale_base > 0) gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f) * scale_base;

        timerEffect = 0.0f;

        isRunningEffect = false;


    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame

    void Update()
    {
        if (!isRunningEffect) return;

        if (_times > 0 && timerEffect > _period * _times)
        {
            stopEffect();
            return;
        }

        // With the default 0.5 s period the pulse peaks every 0.25 s; one repeat gives scale base
        // to base+0.05 and back, ending at 0.5 s.
        timerEffect += Time.deltaTime;

        // Transform
        float scale = scale_base + (Mathf.PingPong(timerEffect / (_period / 2), 1.0f) * 0.05f);
        transform.localScale = new Vector3(scale, scale, 1.0f);

        // Cover
        float alpha = Mathf.PingPong(timerEffect / (_period / 2), 1.0f) * 0.7f;
        // The overlay alpha follows the same curve as the scale, from 0 up to 0.7.
        cover.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, alpha);
    }

}
