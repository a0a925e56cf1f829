/*
 * Builds the info and settings popup in code under infoView and parks it out of view. The popup
 * has a half-transparent full-window backdrop, a sliced 540 by 740 dialog panel, and a close
 * button on the panel's top-right corner. Inside the panel, top to bottom, are a sound toggle,
 * achievement and leaderboard buttons with captions, a review prompt, five stars and a rate
 * button. Each button calls a Game handler, and the sound toggle passes its own button and label
 * to onChangeSoundSetting. infoView, W_WIDTH, W_HEIGHT, isSound and COMMON_FONT must be set before
 * initInfoView runs, because it reads all of them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public partial class Game : MonoBehaviour
{

	/// <summary>
	/// Creates every object fresh on each call, so calling it twice adds a second copy of the popup
	/// under infoView.
	/// </summary>
	private void initInfoView ()
	{
		GameObject infoview_bg = new GameObject ();
		// Black at half alpha dims the game behind the popup, and the Image also catches clicks so
		// they do not reach what lies behind.
		infoview_bg.AddComponent<Image> ().canvasRenderer.SetColor (new Color (0, 0, 0, 0.5f));
		// A new RectTransform is anchored at its parent's center, so these offsets give the
		// backdrop a size of W_WIDTH by W_HEIGHT, centered on infoView.
		infoview_bg.GetComponent <RectTransform> ().offsetMin = new Vector2 (-W_WIDTH / 2, -W_HEIGHT / 2);
		infoview_bg.GetComponent <RectTransform> ().offsetMax = new Vector2 (W_WIDTH / 2, W_HEIGHT / 2);
		// Passing false keeps the local offsets set above rather than adjusting them to hold the
		// world position.
		infoview_bg.transform.SetParent (this.infoView.transform, false);
		infoview_bg.transform.localPosition = new Vector3 (0, 0, 0);


		GameObject dialog_bg = new GameObject ();
		// Sliced mode stretches the sprite's middle while keeping its borders, so the image fits
		// the 540 by 740 size set below.
		dialog_bg.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/popup_empty");
		dialog_bg.GetComponent<Image> ().type = Image.Type.Sliced;
		dialog_bg.GetComponent<RectTransform> ().offsetMax = new Vector2 (270, 370);
		dialog_bg.GetComponent<RectTransform> ().offsetMin = new Vector2 (-270, -370);
		dialog_bg.transform.SetParent (infoview_bg.transform, false);
		dialog_bg.transform.localPosition = Vector3.zero;

		GameObject close_bt = new GameObject ();
		close_bt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_close");
		close_bt.GetComponent<Image> ().SetNativeSize ();
		close_bt.AddComponent<Button> ().image = close_bt.GetComponent<Image> ();
		close_bt.GetComponent<Button> ().onClick.AddListener (closeSetting);
		close_bt.transform.SetParent (infoview_bg.transform, false);
		// The rect size comes from the offsets, 540 by 740, so the button sits at (270, 370). That
		// is the dialog's top-right corner, because the dialog is centered on the same parent.
		// Parenting to the backdrop rather than the dialog lets the button stick out past the
		// dialog's edge.
		close_bt.transform.localPosition = new Vector3 (dialog_bg.GetComponent<RectTransform> ().rect.size.x / 2, dialog_bg.GetComponent<RectTransform> ().rect.size.y / 2);


		GameObject sound_obj = new GameObject ();
		// The starting sprite follows the saved sound state: green when sound is on, gray when it
		// is off.
		sound_obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/" + (isSound ? "bt_green" : "bt_gray"));
		sound_obj.GetComponent<Image> ().type = Image.Type.Sliced;
		// Integer division gives a 316 by 60 button, from 158 by 30 on each side of center.
		sound_obj.GetComponent<RectTransform> ().offsetMax = new Vector2 (316/2, 60/2);
		sound_obj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-316/2, -60/2);
		sound_obj.AddComponent<Button> ().image = sound_obj.GetComponent<Image> ();
		// The position is set before parenting; SetParent with false then keeps (0, 270) as the
		// offset from the dialog's center, near its top edge at 370.
		sound_obj.transform.localPosition = new Vector3 (0, 270, 0);
		sound_obj.transform.SetParent (dialog_bg.transform, false);

		GameObject sound_text = new GameObject ();
		sound_text.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		// The label starts out matching isSound; the click handler gets this object so it can
		// update the text.
		sound_text.GetComponent<Text> ().text = "SOUND " + (isSound ? "ON" : "OFF");
		sound_text.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		sound_text.GetComponent<Text> ().color = Color.white;
		sound_text.GetComponent<Text> ().fontSize = 35;
		sound_text.AddComponent<Outline> ().effectColor = Color.black;
		sound_text.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		sound_text.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		sound_text.transform.SetParent (sound_obj.transform, false);
		sound_text.transform.localPosition = new Vector3 (0, 0, 0);

		// The anonymous delegate captures sound_obj and sound_text, so the handler can change the
		// sprite and caption of this exact button.
		sound_obj.GetComponent<Button> ().onClick.AddListener (delegate() {
			onChangeSoundSetting(sound_obj , sound_text);
		});


		GameObject achievement_text = new GameObject ();
		achievement_text.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		achievement_text.GetComponent<Text> ().text = "Check your Achievements!";
		achievement_text.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		achievement_text.GetComponent<Text> ().fontSize = 30;
		// The muted gray-brown color, from RGB 100, 90, 90 out of 255, marks these lines as
		// descriptions rather than buttons.
		achievement_text.GetComponent<Text> ().color = new Color (100f / 255f, 90f / 255f, 90f / 255f);
		achievement_text.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 50);
		achievement_text.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -50);
		achievement_text.transform.SetParent (dialog_bg.transform, false);
		achievement_text.transform.localPosition = new Vector3 (0, 170, 0);

		GameObject achie_bt = new GameObject ();
		achie_bt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_blue");
		achie_bt.GetComponent<Image> ().type = Image.Type.Sliced;
		achie_bt.GetComponent<RectTransform> ().offsetMax = new Vector2 (316/2, 60/2);
		achie_bt.GetComponent<RectTransform> ().offsetMin = new Vector2 (-316/2, -60/2);
		achie_bt.AddComponent<Button> ().image = achie_bt.GetComponent<Image> ();
		achie_bt.GetComponent<Button> ().onClick.AddListener (onAchievement);
		// The caption sits at y 170 and the button at 110, 60 units apart; the leaderboard pair
		// below uses the same spacing, at 30 and -30.
		achie_bt.transform.localPosition = new Vector3 (0, 110, 0);
		achie_bt.transform.SetParent (dialog_bg.transform, false);

		GameObject achie_bt_text = new GameObject ();
		achie_bt_text.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		achie_bt_text.GetComponent<Text> ().text = "ACHIEVEMENTS";
		achie_bt_text.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		achie_bt_text.GetComponent<Text> ().color = Color.white;
		achie_bt_text.GetComponent<Text> ().fontSize = 35;
		achie_bt_text.AddComponent<Outline> ().effectColor = Color.black;
		achie_bt_text.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		achie_bt_text.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		achie_bt_text.transform.SetParent (achie_bt.transform, false);
		achie_bt_text.transform.localPosition = new Vector3 (0, 0, 0);


		GameObject leader_txt = new GameObject ();
		leader_txt.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		leader_txt.GetComponent<Text> ().text = "Check your Total Wins and Rank!";
		leader_txt.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		leader_txt.GetComponent<Text> ().fontSize = 30;
		leader_txt.GetComponent<Text> ().color = new Color (100f / 255f, 90f / 255f, 90f / 255f);
		leader_txt.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 50);
		leader_txt.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -50);
		leader_txt.transform.SetParent (dialog_bg.transform, false);
		leader_txt.transform.localPosition = new Vector3 (0, 30, 0);

		GameObject leader_bt = new GameObject ();
		leader_bt.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_blue");
		leader_bt.GetComponent<Image> ().type = Image.Type.Sliced;
		leader_bt.GetComponent<RectTransform> ().offsetMax = new Vector2 (316/2, 60/2);
		leader_bt.GetComponent<RectTransform> ().offsetMin = new Vector2 (-316/2, -60/2);
		leader_bt.AddComponent<Button> ().image = leader_bt.GetComponent<Image> ();
		leader_bt.GetComponent<Button> ().onClick.AddListener (onLeaderBoard);
		leader_bt.transform.localPosition = new Vector3 (0, -30, 0);
		leader_bt.transform.SetParent (dialog_bg.transform, false);

		GameObject leader_bt_text = new GameObject ();
		leader_bt_text.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		leader_bt_text.GetComponent<Text> ().text = "LEADERBOARD";
		leader_bt_text.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		leader_bt_text.GetComponent<Text> ().color = Color.white;
		leader_bt_text.GetComponent<Text> ().fontSize = 35;
		leader_bt_text.AddComponent<Outline> ().effectColor = Color.black;
		leader_bt_text.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		leader_bt_text.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		leader_bt_text.transform.SetParent (leader_bt.transform, false);
		leader_bt_text.transform.localPosition = new Vector3 (0, 0, 0);

		GameObject review_txt = new GameObject ();
		review_txt.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		review_txt.GetComponent<Text> ().text = "Are you enjoying 'Triple Slots'? Please rate and review 'Triple Slots'!";
		review_txt.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		review_txt.GetComponent<Text> ().fontSize = 30;
		review_txt.GetComponent<Text> ().color = new Color (100f / 255f, 90f / 255f, 90f / 255f);
		// This box is 200 units tall, twice the others, so the long sentence can wrap onto several
		// lines centered at y -140.
		review_txt.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 100);
		review_txt.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -100);
		review_txt.transform.SetParent (dialog_bg.transform, false);
		review_txt.transform.localPosition = new Vector3 (0, -140, 0);

		// The five stars are just images with no Button, so clicking them does nothing.
		for (int i = 0; i < 5; i++) {
			GameObject star = new GameObject ();
			star.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/star");
			star.GetComponent<Image> ().SetNativeSize ();
			// x = (2 - i) * 50 gives 100, 50, 0, -50, -100 for i = 0 to 4, a row centered on the
			// dialog at y -200.
			star.transform.localPosition = new Vector3 ((2 - i) * 50, -200);
			star.transform.SetParent (dialog_bg.transform, false);
		}

		GameObject rate_now = new GameObject ();
		rate_now.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bt_green");
		rate_now.GetComponent<Image> ().type = Image.Type.Sliced;
		rate_now.GetComponent<RectTransform> ().offsetMax = new Vector2 (316/2, 60/2);
		rate_now.GetComponent<RectTransform> ().offsetMin = new Vector2 (-316/2, -60/2);
		rate_now.AddComponent<Button> ().image = rate_now.GetComponent<Image> ();
		rate_now.GetComponent<Button> ().onClick.AddListener (onReview);
		// At y -270, the rate button mirrors the sound toggle at +270, and both stay inside the
		// dialog's half-height of 370.
		rate_now.transform.localPosition = new Vector3 (0, -270, 0);
		rate_now.transform.SetParent (dialog_bg.transform, false);

		GameObject rate_bt_text = new GameObject ();
		rate_bt_text.AddComponent<Text> ().font = Resources.Load <Font> (COMMON_FONT);
		rate_bt_text.GetComponent<Text> ().text = "RATE NOW";
		rate_bt_text.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		rate_bt_text.GetComponent<Text> ().color = Color.white;
		rate_bt_text.GetComponent<Text> ().fontSize = 35;
		rate_bt_text.AddComponent<Outline> ().effectColor = Color.black;
		rate_bt_text.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		rate_bt_text.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		rate_bt_text.transform.SetParent (rate_now.transform, false);
		rate_bt_text.transform.localPosition = new Vector3 (0, 0, 0);


		// Moves the finished view to x = 2 * W_WIDTH, well past the backdrop's own half-width of
		// W_WIDTH / 2, so the popup starts out of sight.
		this.infoView.transform.localPosition = new Vector3 (W_WIDTH * 2, 0);
	}
}
