/*
 * Handles the game's outside services: rewarded ads, leaderboard and achievements, sound settings,
 * purchase results, a cross-promotion banner and local notifications. Credits, flags and
 * timestamps are shared with the rest of the class and persisted through SecurityPlayerPrefs. A
 * reward follows onRewardAds, then Advertisement.Show, then HandleShowResult, then getAdReward. On
 * resume, OnApplicationPause checks the stored banner stamp and may start wwwBannerInfo. That
 * either shows a cached image or calls wwwBannerImage, and both end in showBanner, which renews
 * the stamp.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

public partial class Game : MonoBehaviour {

	/// <summary>
	/// Each member has an explicit value, from 1 up to none at 22, so the numbers stay fixed if
	/// members are reordered.
	/// </summary>
	private enum Types{
		super_triple__diamond=1,
		super_triple__bonus=2,
		super_double=3,
		superx10=4,
		superx50=5,
		superx100=6,
		superx5=7,
		superx4=8,
		superx3=9,
		superx2=10,
		triple_seven_rwb=11,
		triple_seven_red=12,
		triple_seven_white=13,
		triple_seven_blue=14,
		triple_seven_any=15,
		triple_wild=16,
		triple_cherry=17,
		triple_double=18,
		red_white_blue=19,
		awesome=20,
		trivial=21,
		none=22
	};

	/// <summary>
	/// Explicit values run from 1 to 14, so each theme keeps its number regardless of declaration
	/// order.
	/// </summary>
	private enum Themes{
		x2345=1,
		triple=2,
		bigbonus=3,
		deluxe=4,
		wildcherry=5,
		tripledouble=6,
		rwb=7,
		x10=8,
		x50=9,
		x100=10,
		triple9=11,
		triplex2=12,
		triplex4=13,
		triplex6=14
	};

	/// <summary>
	/// Does nothing unless isAdTimed is set. It starts a five-minute UTC cooldown stored under
	/// "ad", adds AD_REWARD to the credit, refreshes the credit displays, persists the credit,
	/// disables the RewardAds button and then calls updateTimer.
	/// </summary>
	private void getAdReward(){
		if (isAdTimed){
			playSound (creditSound, 1.0f, 0.1f);
				
			ad = DateTime.UtcNow.AddMinutes (5);
			SecurityPlayerPrefs.SetString ("ad", ad.ToString ());

			_credit += AD_REWARD;
			creditNumber_main.GetComponent<Number> ().SetNumber (_credit);
			// The in-game credit display is only touched while gameView has at least one child.
			if (gameView.transform.childCount > 0) {
				creditNumber_game.GetComponent<Number> ().SetNumber (_credit);
			}
			creditNumber_free.GetComponent<Number> ().SetNumber (_credit);
			SecurityPlayerPrefs.SetInt ("Credit", _credit);
				
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			GameObject.Find ("RewardAds").GetComponent<Button> ().interactable = false;

			updateTimer ();

			Debug.Log ("isHourly :" + isHourly + ", isDaily :" + isDaily + ", isAdTimed :" + isAdTimed);
			// When no free-credit source is ready, the floating free-credit indicator is stopped,
			// and the in-game blink is paused if a game view is loaded.
			if (!isHourly && !isDaily && !isAdTimed){
				freeCredit_main.GetComponent<Float> ().StopFloat (-10);
				if (gameView.transform.childCount > 0){
					freeCredit_game.GetComponent<Blink> ().pauseBlink ();
				}
			}

		}
	}

	/// <summary>
	/// Shows the rewarded video only when the placement reports ready; otherwise the tap just plays
	/// the click sound. Credit is granted later, in HandleShowResult.
	/// </summary>
	private void onRewardAds(){
		playSound (buttonSound);
		
		if (Advertisement.IsReady ("rewardedVideo")) {
			Debug.Log("Advertisement.IsReady");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	/// <summary>
	/// Only Finished grants the reward. Skipped and Failed only log, so isAdTimed stays set and the
	/// reward can still be claimed.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
				
			getAdReward ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Toggles the pay table image and swaps the UpDown sprite to match: bt_down when hidden, bt_up
	/// when shown. While reels spin, the tap is ignored, click sound included.
	/// </summary>
	private void onMore(){
		if (isSpinning) {
			return;
		}

		playSound (buttonSound);

		if (payTable.GetComponent<Image>().enabled) {
			payTable.GetComponent<Image>().enabled = false;
			GameObject.Find("UpDown").GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_down");
		} else {
			payTable.GetComponent<Image>().enabled = true;
			GameObject.Find("UpDown").GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_up");
		}
	}

	/// <summary>
	/// Authentication is only started here, not awaited; the leaderboard UI and the score query run
	/// immediately in the same call.
	/// </summary>
	private void onLeaderBoard(){
		Debug.Log ("onLeaderBoard");

		playSound (buttonSound);

		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate (HandleAuthenticated);
		}

		// Show leaderboard UI
		PlayGamesPlatform.Instance.ShowLeaderboardUI (GPGSIds.leaderboard_jackpot_amount);

		// Retrieve score for the currently signed-in player.
		PlayGamesPlatform.Instance.LoadScores(
			GPGSIds.leaderboard_jackpot_amount,
			LeaderboardStart.PlayerCentered,
			1,
			LeaderboardCollection.Public,
			LeaderboardTimeSpan.AllTime,
			(LeaderboardScoreData data) => {
				// The query asks for one player-centred, all-time, public row, and the length
				// check guards the read of index zero when no score comes back.
				string msg = "Leaderboard data valid: " + data.Valid;
				msg += "\n approx:"+ data.ApproximateCount + " have " + data.Scores.Length;
				if (data.Scores.Length > 0) {
					msg += "\n rank:" + data.Scores[0].rank + ", score: " + data.Scores[0].formattedValue;
				}
				Debug.Log(msg);
			});
	}

	/// <summary>
	/// As with the leaderboard, authentication is started but not awaited before the achievements
	/// UI opens.
	/// </summary>
	private void onAchievement(){
		Debug.Log ("onAchievement");

		playSound (buttonSound);
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate (HandleAuthenticated);
		}
		// Show achievements UI
		Social.ShowAchievementsUI ();
	}

	private void onReview(){
		playSound (buttonSound);
		Application.OpenURL (REVIEW_URL_ANDROID);
	}

	/// <summary>
	/// Flips isSound and enables or disables audioSource to match; the button sprite and label
	/// follow, and the flag is saved as "True" or "False". The click sound plays after the flip, so
	/// it is heard only when turning sound on. The reel and bonus sources are separate and are
	/// stopped explicitly.
	/// </summary>
	private void onChangeSoundSetting(GameObject obj, GameObject text) {
		isSound = !isSound;
		audioSource.enabled = isSound;
		obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/" + (isSound ? "bt_green" : "bt_gray"));
		text.GetComponent<Text>().text = "SOUND " + (isSound ? "ON" : "OFF");

		SecurityPlayerPrefs.SetString ("isSound", isSound.ToString());

		playSound (buttonSound);
		if (!isSound) {
			reelSource.Stop ();
			bonusSource.Stop ();
		}
	}

	private void onCompany(){
		playSound (buttonSound);
		Application.OpenURL (DEVELOPER_URL_ANDROID);
	}

	private void onNoAd(){
		playSound (buttonSound);

		Debug.Log ("onNoAD");
	}

	/// <summary>
	/// Any result other than the two failure strings is treated as a completed purchase, setting
	/// isNoAD and persisting it.
	/// </summary>
	public void ResultBuyItem(string strResult){
		if (strResult.Equals ("faileIAP")) {
			Debug.Log ("IAP failed.");
		}else if (strResult.Equals ("cancelIAP")) {
			Debug.Log ("IAP cancled.");
		}else{
			isNoAD = true;
			SecurityPlayerPrefs.SetString ("isNoAD", isNoAD.ToString ());
		}
	}

	private void onRestore(){
		playSound (buttonSound);
	}

	/// <summary>
	/// Only the single product id compared here restores isNoAD; any other id is logged as a
	/// failure.
	/// </summary>
	public void ResultRestoreItem(string strRestoreItemId){
		if (strRestoreItemId == "com.midalio.tripleall.iap.noad") {
			Debug.Log ("Restore completed.");
			isNoAD = true;
			SecurityPlayerPrefs.SetString ("isNoAD", isNoAD.ToString ());
		} else {
			Debug.Log ("Restore failed.");
		}
	}

	/// <summary>
	/// Requests banner data for this platform and language. The reply is read as an image address
	/// and a click link separated by '|'. The image file is named by the last '/' segment of its
	/// address and looked up in temporaryCachePath.
	/// </summary>
	IEnumerator wwwBannerInfo(){
		string url = "https://cross.zensavik.example/cross/?title=tripleall&platform=" + (Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android") + "&lang=" + Language();

		WWW www = new WWW (url);
		yield return www;
		
		string bannerInfo = www.text;
		string[] bannerInfoArray = bannerInfo.Split (new char[]{ '|' } );
		
		// Needs at least two fields and a non-empty image part. Example: "img/a/promo.png|target"
		// gives fileName promo.png and bannerLink "target".
		if(bannerInfoArray.Length >= 2 && bannerInfoArray[0].Length > 0){
			string bannerImage = bannerInfoArray[0];
			bannerLink = bannerInfoArray[1];
			
			string[] urlArray = bannerImage.Split(new char[]{'/'} );
			string fileName = urlArray[urlArray.Length-1];
			string filePath = Application.temporaryCachePath + "/" + fileName;
			
			if (File.Exists(filePath)) {
				var bytes = File.ReadAllBytes(filePath);
				// The 2x2 size is only initial; LoadImage resizes the texture to the decoded
				// image.
				var texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				texture.LoadImage(bytes);
				
				// isBanner stops a second banner from being stacked over one already shown.
				if (!isBanner) {
					showBanner(texture);
				}
			}else{
				StartCoroutine(wwwBannerImage(bannerImage));
			}
		}
	}
	
	/// <summary>
	/// Forces https, quits silently on any download error, then caches the texture under its file
	/// name. The last three letters, lowercased, pick the encoding: "png" gives PNG, anything else
	/// JPG. Example: photo.JPG gives suffix jpg and JPG bytes.
	/// </summary>
	IEnumerator wwwBannerImage(string imageUrl) {
		WWW www = new WWW (imageUrl.Replace ("http:", "https:"));
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) yield break;
		Texture2D texture = www.texture;

		string[] urlArray = imageUrl.Split(new char[]{'/'} );
		string fileName = urlArray[urlArray.Length-1];
		string suffix = fileName.Substring (fileName.Length-3).ToLower();
		
		string filePath = Application.temporaryCachePath + "/" + fileName;

		byte[] bytes = suffix.Equals ("png") ? texture.EncodeToPNG () : texture.EncodeToJPG ();
		
		File.WriteAllBytes(filePath, bytes);
		
		if (!isBanner) {
			showBanner(texture);
		}
	}
	
	/// <summary>
	/// Builds, under bannerView, a 30% black backdrop spanning W_WIDTH by W_HEIGHT and a clickable
	/// banner at native size with a close button. It sets isBanner and stamps "banner", which
	/// OnApplicationPause compares against four hours.
	/// </summary>
	private void showBanner(Texture2D texture){
		isBanner = true;
		
		GameObject bg = new GameObject ("BlackScreen");
		bg.AddComponent<Image>().color = new Color(0, 0, 0, 0.3f);
		bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2f, -W_HEIGHT / 2f);
		bg.GetComponent<RectTransform>().offsetMax = new Vector2( W_WIDTH / 2f,  W_HEIGHT / 2f);
		bg.transform.localPosition = new Vector3(0f, 0f, 0f);
		bg.transform.SetParent(bannerView.transform, false);
		
		GameObject obj = new GameObject ("Banner");
		Button btn = obj.AddComponent<Button>();
		Image image = obj.AddComponent<Image>();
		image.sprite = Sprite.Create (texture, new Rect(0, 0, texture.width, texture.height), new Vector3 (0.5f, 0.5f));
		image.SetNativeSize();
		btn.image = image;
		obj.transform.localPosition = new Vector3(0f, 0f, 0f);
		obj.transform.SetParent(bannerView.transform, false);

		btn.onClick.AddListener(onBannerClick);
		
		// Scales the banner so the image plus a 10% margin fits the window. Example: W_WIDTH 720,
		// W_HEIGHT 1280 and a 1000x500 texture give ratios 1.53 and 0.43, so the scale is 1/1.53,
		// about 0.65.
		if (texture.width * 1.1f > W_WIDTH || texture.height * 1.1f > W_HEIGHT) {
			float ratio = 1 / Mathf.Max (texture.width * 1.1f / W_WIDTH, texture.height * 1.1f / W_HEIGHT);
			obj.transform.localScale = new Vector3 (ratio, ratio, 1);
		}
		
		GameObject btnClose = new GameObject ("BannerClose");
		btn = btnClose.AddComponent<Button>();
		image = btnClose.AddComponent<Image>();
		image.sprite = Resources.Load<Sprite>("Images/bt_close");
		image.SetNativeSize();
		btn.image = image;
		// Placed 10 units in from the texture's top-right corner in the banner's local space; as a
		// child it scales with the banner.
		btnClose.transform.localPosition = new Vector3((texture.width/2) - 10, (texture.height/2) - 10, 0f);
		btnClose.transform.SetParent(obj.transform, false);
		
		btn.onClick.AddListener(closeBanner);

		SecurityPlayerPrefs.SetString ("banner", DateTime.UtcNow.ToString ());
	}

	/// <summary>
	/// Objects are looked up by name, so this destroys the first BlackScreen and Banner found; the
	/// close button goes with its Banner parent.
	/// </summary>
	private void closeBanner(){
		playSound (buttonSound);

		Destroy (GameObject.Find ("BlackScreen"));
		Destroy (GameObject.Find ("Banner"));
	
		isBanner = false;
	}

	private void onBannerClick(){
		Application.OpenURL (bannerLink);
		closeBanner();
	}

	/// <summary>
	/// Plays nothing while isSound is false. With a delay, the clip is assigned to audioSource and
	/// played at the source's own volume; without one, it plays as a one-shot at the given volume.
	/// </summary>
	private void playSound(AudioClip clip, float volume = 1.0f, float delay = 0f){
		if (isSound) {
			if (delay > 0) {
				audioSource.clip = clip;
				audioSource.PlayDelayed (delay);
			}else{
				audioSource.PlayOneShot (clip, volume);
			}
		}
	}

	private void onPlaySound(AudioClip clip){
		playSound (clip);
	}

	/// <summary>
	/// Dividing by 10,000,000 turns ticks into whole seconds, so updateTimer runs at most once per
	/// second. Example: a stored 12.3 s and a current 12.9 s share second 12 and skip; 13.0 s
	/// triggers.
	/// </summary>
	void Update(){
		if (!isHourly || !isDaily || !isAdTimed) {
			if (ticks/10000000 < DateTime.UtcNow.Ticks/10000000){
				updateTimer ();
			}
		}
	}

	/// <summary>
	/// On pause, schedules notifications: ids 1 and 2 for hourly and daily credits still in the
	/// future, 3 to 8 as reminders at fixed offsets, and 101 upward for calendar entries. On
	/// resume, it cancels ids 1 and 2 and may fetch a banner.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if (paused) {
			if (hourly > DateTime.UtcNow) {
				Utilities.SendNotification (1, (long)(hourly - DateTime.UtcNow).TotalSeconds, PROJECT_NAME, "$$ FREE CREDITs are now available on " + PROJECT_NAME + "!");
			}
			if (daily > DateTime.UtcNow) {
				Utilities.SendNotification (2, (long)(daily - DateTime.UtcNow).TotalSeconds, PROJECT_NAME, "Wow! " + DAILY_REWARD + " Free Credits are now available on " + PROJECT_NAME + "!");
			}
			
			Utilities.SendNotification (3, 3*24*60*60, PROJECT_NAME, "Come back to " + PROJECT_NAME + " and Get Fruity Wins! ");
			Utilities.SendNotification (4, 7*24*60*60, PROJECT_NAME, "You're missing FREE CREDITS and a chance of BIG WIN!");
			// 15 days plus 15 hours comes to 1,350,000 seconds.
			Utilities.SendNotification (5, 15*24*60*60 + 15*60*60, PROJECT_NAME, "Let's enjoy lucky with " + PROJECT_NAME + "!");
			Utilities.SendNotification (6, 30 * 24*60*60, PROJECT_NAME, "Hey! " + PROJECT_NAME + " is waiting for your BIG WIN!!");
			Utilities.SendNotification (7, 60 * 24*60*60, PROJECT_NAME, "Just SPIN and get REWARDS on " + PROJECT_NAME + "!!");
			Utilities.SendNotification (8, 90 * 24*60*60, PROJECT_NAME, "Come & check your LEADERBOARD RANK now! FREE CREDITS are ready!");
			
			// Each entry is "id|date|text". An xxxx year repeats every year, while a fixed year
			// fires only once.
			ArrayList notifyList = new ArrayList();
			
			// new year : January 1st
			notifyList.Add ("101|xxxx-01-01|Lucky New Year with " + PROJECT_NAME + "!!");

			notifyList.Add ("102|xxxx-02-14|Happy Valentine's Day! Come back & Enjoy " + PROJECT_NAME + "!");

			notifyList.Add ("103|xxxx-03-17|" + PROJECT_NAME + " is a perfect game to celebrate St. Patrick's Day!");

			notifyList.Add ("104|xxxx-07-04|Play " + PROJECT_NAME + " and celebrate this Independence Day!");

			notifyList.Add ("105|xxxx-10-31|" + PROJECT_NAME + " wishes scary BIG win in this Halloween!");

			notifyList.Add ("106|xxxx-12-24|Merry Christmas!! Let's make a big win with " + PROJECT_NAME + "!");

			notifyList.Add ("107|xxxx-12-25|We hope your Christmas be lucky with " + PROJECT_NAME + "!!");
			
			notifyList.Add ("181|2018-02-16|Happy Lunar New Year with " + PROJECT_NAME + "!!");

			notifyList.Add ("182|2018-04-01|Happy Easter! Now open and play " + PROJECT_NAME + "!!");
			
			notifyList.Add ("183|2018-05-13|Happy Mother's Day!! Let's make big luck with " + PROJECT_NAME + "!");

			notifyList.Add ("184|2018-06-17|Happy Father's Day!!Time to make a BIG WIN in " + PROJECT_NAME + "!");

			notifyList.Add ("185|2018-11-22|Happy Thanksgiving! Come and play " + PROJECT_NAME + "!");
			
			notifyList.Add ("191|2019-02-05|Happy Lunar New Year with " + PROJECT_NAME + "!!");
			
			notifyList.Add ("192|2019-04-21|Happy Easter! Now open and play " + PROJECT_NAME + "!!");
			
			notifyList.Add ("193|2019-05-12|Happy Mother's Day!! Let's make big luck with " + PROJECT_NAME + "!");

			notifyList.Add ("194|2019-06-16|Happy Father's Day!!Time to make a BIG WIN in " + PROJECT_NAME + "!");

			notifyList.Add ("195|2019-11-28|Happy Thanksgiving! Come and play " + PROJECT_NAME + "!");
			
			foreach (object notify in notifyList) {
				DateTime notifyTime;
				string note = notify.ToString ();
				string[] noteArray = note.Split (new char[]{ '|' } );
				if (noteArray.Length !=3 ) {
					continue;
				}
				
				string content = noteArray [2];
				int notifyId = int.Parse(noteArray [0]);
				
				if (noteArray[1].Contains ("xxxx")) {
					// Uses this year's date plus a random 12 to 20 hours (the integer Range
					// excludes 21). The entry moves to next year if its day of year is earlier
					// than today's.
					notifyTime = DateTime.Parse (noteArray[1].Replace ("xxxx", DateTime.Now.Year.ToString())).AddHours(UnityEngine.Random.Range (12, 21));
					if (notifyTime.DayOfYear < DateTime.Now.DayOfYear) {
						notifyTime = notifyTime.AddYears (1);
					}
				} else {
					// Fixed-year entries whose time has already passed are skipped.
					notifyTime = DateTime.Parse (noteArray[1]).AddHours(UnityEngine.Random.Range (12, 21));
					if (notifyTime < DateTime.Now) {
						continue;
					}
				}
				
				// The delay is measured from local time, matching how notifyTime was built.
				Utilities.SendNotification (notifyId, (long)(notifyTime - DateTime.Now).TotalSeconds, PROJECT_NAME, content);
			}
		} else {
			// Only the hourly and daily notifications are cancelled on resume; the reminder and
			// calendar ones stay scheduled.
			Utilities.CancelNotification(1);
			Utilities.CancelNotification(2);
		}
		
		if (!paused) {
			// A missing stamp is set to now, so a first launch waits four hours before any banner.
			// Example: stamp 10:00 UTC, resume at 14:01 fetches, at 13:59 it does not.
			string bannerTime = SecurityPlayerPrefs.GetString ("banner", string.Empty);
			if (bannerTime.CompareTo (string.Empty) == 0) {
				bannerTime = DateTime.UtcNow.ToString ();
				SecurityPlayerPrefs.SetString ("banner", bannerTime);
			}
			
			if (DateTime.Parse (bannerTime).AddHours (4).CompareTo (DateTime.UtcNow) < 0) {
				StartCoroutine (wwwBannerInfo ());
			}
		}
	}

	/// <summary>
	/// Gives the language code sent with the banner request. Plain and Simplified Chinese both map
	/// to zh, Traditional to tw, and every unlisted language to en.
	/// </summary>
	private string Language() {
		SystemLanguage language = Application.systemLanguage;
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified) {
			return "zh";
		}else if (language == SystemLanguage.Korean) {
			return "ko";
		}else if (language == SystemLanguage.Japanese) {
			return "ja";
		}else if (language == SystemLanguage.ChineseTraditional) {
			return "tw";
		}else if (language == SystemLanguage.Vietnamese) {
			return "vi";
		}else if (language == SystemLanguage.Thai) {
			return "th";
		}else if (language == SystemLanguage.Indonesian) {
			return "id";
		}else if (language == SystemLanguage.Arabic) {
			return "ar";
		}else if (language == SystemLanguage.French) {
			return "fr";
		}else if (language == SystemLanguage.German) {
			return "de";
		}else if (language == SystemLanguage.Portuguese) {
			return "pt";
		}else if (language == SystemLanguage.Russian) {
			return "ru";
		}else if (language == SystemLanguage.Spanish) {
			return "es";
		}else if (language == SystemLanguage.Italian) {
			return "it";
		}else if (language == SystemLanguage.Turkish) {
			return "tr";
		}
		
		return "en";
	}
}
