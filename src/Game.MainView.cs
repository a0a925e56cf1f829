/*
 * Builds the main menu's UI hierarchy under mainView at runtime. It creates a tinted full-screen
 * background with an image layer, an animated signboard, and a horizontal theme picker: a masked
 * ScrollRect whose content holds one button per Themes value, paged by a Paging component wired to
 * Prev/Next buttons. Corner overlays, a settings button, a leaderboard button and a credits panel
 * with a free-credit coin slot follow. The credit display and the coin are kept in class fields
 * rather than locals. Clicking a theme starts the game with that theme and snaps the pager to its
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public partial class Game : MonoBehaviour
{
	void initMainView()
	{
		GameObject obj;

		// The RectTransform of a new UI object is anchored at its parent's centre, so offsets of
		// ±W_WIDTH/2 and ±W_HEIGHT/2 give a W_WIDTH by W_HEIGHT rect centred on that point.
		GameObject bg = new GameObject();
		bg.AddComponent<Image> ().canvasRenderer.SetColor (new Color (0.3f, 0.35f, 0.4f));
		bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		bg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		// With worldPositionStays false the local offsets and position set here are kept relative
		// to mainView rather than recomputed.
		bg.transform.SetParent(mainView.transform, false);
		bg.transform.localPosition = new Vector3 (0, 0, 0f); 

		GameObject bgImg = new GameObject();
		bgImg.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bg");
		bgImg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		bgImg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		bgImg.transform.SetParent(bg.transform, false);
		bgImg.transform.localPosition = new Vector3 (0, 0, 0f); 

		// Signboard
		obj = new GameObject ();
		// The signboard, the scroll view, the overlays and most buttons are children of bgImg, so
		// they share its centred frame.
		obj.transform.SetParent(bgImg.transform, false);
		obj.transform.localPosition = new Vector3 (5, 420f);
		obj.AddComponent<SpriteAnimation>().SetSprites("Images/signboard", 5);
		obj.GetComponent<SpriteAnimation>().Play(3, false);

		GameObject prevBt = new GameObject("Prev");
		prevBt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_prev");
		prevBt.GetComponent<Image>().SetNativeSize();
		prevBt.AddComponent<Button>().image = prevBt.GetComponent<Image>();
		// The position is set before parenting, and SetParent(false) keeps it as the local
		// position under bg, about 50 units in from the left edge and 20 below centre.
		prevBt.transform.localPosition = new Vector3 (-W_WIDTH / 2 + 50, -20f, 0f); 
		prevBt.transform.SetParent(bg.transform, false);

		GameObject nextBt = new GameObject("Next");
		nextBt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_next");
		nextBt.GetComponent<Image>().SetNativeSize();
		nextBt.AddComponent<Button>().image = nextBt.GetComponent<Image>();
		nextBt.transform.localPosition = new Vector3 (W_WIDTH / 2 - 50, -20f, 0f); 
		nextBt.transform.SetParent(bg.transform, false);

		GameObject mask = new GameObject("ScrollView");
		// The Mask clips children to the Image added next; showMaskGraphic false means that Image
		// only defines the clip area and is not drawn.
		mask.AddComponent<Mask>().showMaskGraphic = false;
		mask.AddComponent<Image>();
		// The visible window is the full width and 800 tall; it is moved 20 down to line up with
		// the Prev/Next buttons.
		mask.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, 400);
		mask.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -400);
		mask.transform.SetParent(bgImg.transform, false);
		mask.transform.localPosition = new Vector3(0, -20, 0); 

		GameObject swipeContents = new GameObject();
		swipeContents.AddComponent<Image>().color = new Color(1, 1, 1, 0);
		// Content is 360 * (THEMES + 1) wide. With THEMES = 3 that is 1440, spanning -720 to 720.
		swipeContents.GetComponent<RectTransform>().offsetMax = new Vector2(180 * (THEMES + 1), 300);
		swipeContents.GetComponent<RectTransform>().offsetMin = new Vector2(-180 * (THEMES + 1), -300);
		swipeContents.transform.SetParent(mask.transform, false);
		// Shifts content right by (THEMES - 1) * 180. With THEMES = 3 it moves by 360, so the
		// first theme button, at x = -360 inside content, lands at the window's centre.
		swipeContents.transform.localPosition = new Vector3((THEMES - 1) * 180, 0, 0f); 
		mask.AddComponent<ScrollRect> ().content = swipeContents.GetComponent<RectTransform>();
		// Only horizontal dragging is allowed, so swipes move between theme pages.
		mask.GetComponent<ScrollRect>().vertical = false;

		// Passes THEMES, 180, both arrow buttons and the stored "Theme" value, with 1 as the
		// default, as the starting page.
		mask.AddComponent<Paging> ().SetPages (THEMES, 180, prevBt, nextBt, SecurityPlayerPrefs.GetInt("Theme", 1));
		mask.GetComponent<Paging>().SetAudio("onPlaySound", slideSound);

		foreach (Themes themeVal in Enum.GetValues(typeof(Themes))) {
			// Each click lambda captures this per-iteration local, so each button starts its own
			// theme.
			Themes theme = themeVal;

			obj = new GameObject ();
			obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/theme_" + themeVal.ToString());
			obj.GetComponent<Image>().SetNativeSize();
			obj.AddComponent<Button>().image = obj.GetComponent<Image>();
			// The game starts first, then the pager is told to adjust to the clicked theme's
			// index.
			obj.GetComponent<Button>().onClick.AddListener(() => {StartGame(theme); mask.GetComponent<Paging>().Adjust((int)theme);});
			// For a theme with value v, x = ((v - 1) * 2 - THEMES + 1) * 180, giving a spacing of
			// 360. With THEMES = 3, values 1, 2 and 3 sit at -360, 0 and 360, centred in content.
			obj.transform.localPosition = new Vector3 ((((int)themeVal - 1) * 2 - THEMES + 1) * 180, 30f, 0f); 
			obj.transform.SetParent(swipeContents.transform, false);
		}

		obj = new GameObject ();
		obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bg_over");
		// The offsets centre a 140x370 rect on its pivot. Placing it at W_WIDTH/2 - 70, W_HEIGHT/2
		// - 185 puts it flush in the top-right corner.
		obj.GetComponent<RectTransform>().offsetMin = new Vector2(-70, -185);
		obj.GetComponent<RectTransform>().offsetMax = new Vector2(70, 185);
		obj.transform.SetParent(bgImg.transform, false);
		obj.transform.localPosition = new Vector3 (W_WIDTH / 2 - 70, W_HEIGHT / 2 - 185); 
		// Negative x scale mirrors the shared bg_over sprite for the right-hand side.
		obj.transform.localScale = new Vector3 (-1, 1, 1);

		obj = new GameObject ();
		obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bg_over");
		// The left overlay is slightly larger, at 150x400, and is placed flush in the top-left
		// corner without mirroring.
		obj.GetComponent<RectTransform>().offsetMin = new Vector2(-75, -200);
		obj.GetComponent<RectTransform>().offsetMax = new Vector2(75, 200);
		obj.transform.SetParent(bgImg.transform, false);
		obj.transform.localPosition = new Vector3 (-W_WIDTH / 2 + 75, W_HEIGHT / 2 - 200); 

		// Setting
		GameObject setBt = new GameObject ();
		setBt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_setting");
		setBt.GetComponent<Image>().SetNativeSize ();
		setBt.AddComponent<Button> ().image = setBt.GetComponent<Image>();
		setBt.GetComponent<Button> ().onClick.AddListener (onSetting);
		setBt.transform.SetParent (bgImg.transform, false);
		// Placed 35 units in from the top-right corner.
		setBt.transform.localPosition = new Vector3 (W_WIDTH / 2 - 35, W_HEIGHT / 2 - 35, 0);

		// Credit
		obj = new GameObject ();
		obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg");
		// Sliced mode stretches the number background to 220x56 without distorting its borders.
		obj.GetComponent<Image> ().type = Image.Type.Sliced;
		obj.GetComponent<RectTransform>().offsetMax = new Vector2(110, 28);
		obj.GetComponent<RectTransform>().offsetMin = new Vector2(-110, -28);
		obj.transform.SetParent (bgImg.transform, false);
		obj.transform.localPosition = new Vector3 (110, -400, 0);

		GameObject guideNumber_main = new GameObject ();
		guideNumber_main.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);
		// Added first, at the same rect and position as the credit number, this half-transparent
		// string is drawn behind the real value.
		guideNumber_main.GetComponent<Text> ().text = "888,888,888";
		guideNumber_main.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		guideNumber_main.GetComponent<Text> ().color = new Color (100f / 255f, 90f / 255f, 90f / 255f, 0.5f);
		guideNumber_main.GetComponent<Text> ().fontSize = 45;
		guideNumber_main.GetComponent<RectTransform>().offsetMax = new Vector2(100, 50);
		guideNumber_main.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -50);
		guideNumber_main.transform.SetParent (obj.transform, false);
		guideNumber_main.transform.localPosition = new Vector3 (0, 5, 0);

		creditNumber_main = new GameObject ();
		creditNumber_main.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);
		// The text starts empty; the Number component added below is given _credit and
		// creditSound.
		creditNumber_main.GetComponent<Text> ().text = String.Empty;
		creditNumber_main.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		creditNumber_main.GetComponent<Text> ().color = Color.red;
		creditNumber_main.GetComponent<Text> ().fontSize = 45;
		creditNumber_main.AddComponent<Number> ().SetNumber (_credit);
		creditNumber_main.GetComponent<Number> ().SetAudio("onPlaySound", creditSound);
		// A dark red outline around the red digits.
		creditNumber_main.AddComponent<Outline> ().effectColor = new Color (150f/255f, 0/255f, 0f);
		creditNumber_main.GetComponent<RectTransform>().offsetMax = new Vector2(100, 50);
		creditNumber_main.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -50);
		creditNumber_main.transform.SetParent (obj.transform, false);
		creditNumber_main.transform.localPosition = new Vector3 (0, 5, 0);

		GameObject creditLabel = new GameObject ();
		creditLabel.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);
		creditLabel.GetComponent<Text> ().text = "CREDITS";
		creditLabel.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		creditLabel.GetComponent<Text> ().fontSize = 25;
		creditLabel.GetComponent<RectTransform>().offsetMax = new Vector2(100, 50);
		creditLabel.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -50);
		creditLabel.transform.SetParent (obj.transform, false);
		creditLabel.transform.localPosition = new Vector3 (0, 40, 0);

		GameObject plus = new GameObject ();
		plus.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_plus");
		plus.GetComponent<Image>().SetNativeSize ();
		plus.AddComponent<Button> ().image = plus.GetComponent<Image>();
		// The plus button, the coin and the FREE label all call onFreeCredits.
		plus.GetComponent<Button> ().onClick.AddListener (onFreeCredits);
		plus.transform.SetParent (obj.transform, false);
		plus.transform.localPosition = new Vector3 (160, 0, 0);

		GameObject leaderBt = new GameObject ();
		leaderBt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_leaderboard");
		leaderBt.GetComponent<Image> ().SetNativeSize ();
		leaderBt.AddComponent<Button> ().image = leaderBt.GetComponent<Image> ();
		leaderBt.GetComponent<Button> ().onClick.AddListener (onLeaderBoard);
		leaderBt.transform.SetParent (bgImg.transform, false);
		leaderBt.transform.localPosition = new Vector3 (-270, -400, 0);

		GameObject coinSlot = new GameObject ();
		coinSlot.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/coin_slot");
		coinSlot.GetComponent<Image> ().SetNativeSize ();
		coinSlot.transform.SetParent (bgImg.transform, false);
		coinSlot.transform.localPosition = new Vector3 (-110, -400, 0);

		freeCredit_main = new GameObject ("FreeCredit");
		freeCredit_main.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/coin");
		freeCredit_main.GetComponent<Image> ().SetNativeSize ();
		// Filled type lets the coin image show only part of itself through fillAmount.
		freeCredit_main.GetComponent<Image> ().type = Image.Type.Filled;
		freeCredit_main.AddComponent<Button> ().image = freeCredit_main.GetComponent<Image> ();
		freeCredit_main.GetComponent<Button> ().onClick.AddListener (onFreeCredits);
		// The coin is the slot's first child, so coinFrame and then bt_free are drawn over it.
		freeCredit_main.transform.SetParent (coinSlot.transform, false);
		freeCredit_main.transform.localPosition = new Vector3 (0, -10, 0);

		GameObject coinFrame = new GameObject ();
		coinFrame.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/coin_frame");
		coinFrame.GetComponent<Image> ().SetNativeSize ();
		coinFrame.transform.SetParent (coinSlot.transform, false);
		coinFrame.transform.localPosition = new Vector3 (0, 0f, 0f);

		GameObject bt_free = new GameObject ();
		bt_free.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/txt_free");
		bt_free.GetComponent<Image> ().SetNativeSize ();
		bt_free.AddComponent<Button> ().image = bt_free.GetComponent<Image> ();
		bt_free.GetComponent<Button> ().onClick.AddListener (onFreeCredits);
		bt_free.transform.SetParent (coinSlot.transform, false);
		bt_free.transform.localPosition = new Vector3 (0, -40, 0f);
		// The FREE label is scaled to 85 percent of its native size.
		bt_free.transform.localScale = Vector3.one * 0.85f;

		// Free credit
		freeCredit_main.AddComponent<Float> ();
		// The Float component is always added, but RunFloat is called only when at least one of
		// the hourly, daily or ad-timed flags is set.
		if(isHourly || isDaily || isAdTimed) freeCredit_main.GetComponent<Float>().RunFloat(1.5f, 10f, 20f);
	}
}
