/*
 * Builds the slot-machine screen at runtime as a tree of uGUI objects under gameView, laid out for
 * one theme. A single call first removes the previously built screen and then adds, in draw order,
 * a patterned root, the theme background, MACHINE machines (each with reels, reel covers,
 * highlight effects and payline images, plus a bonus reel in the bigbonus theme), the number
 * meters, and a row of buttons wired to the class's handlers. The objects it keeps are stored in
 * fields of the partial class: betNumber, lineNumber, totalNumber, winNumber, creditNumber_game,
 * spin, freeCredit_game, payTable and the per-machine paylineImages lists. Positions are fixed
 * pixel offsets from the background's centre, chosen by theme, MACHINE, REEL_SIZE and PAYLINES.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Rebuilds the whole game screen for the given theme, defaulting to x2345. Each call creates
	/// new objects and reassigns the shared fields, so it can be called again to switch themes.
	/// lineNumber and totalNumber are only reassigned for x2345, and payTable only for triplex2 and
	/// triplex6.
	/// </summary>
	private void initGameView(Themes theme = Themes.x2345)  //ゲーム画面初期化
	{
		// Only child 0 is removed, so a rebuild leaves no stale screen only while the root built
		// below is gameView's sole child.
		if(gameView.transform.childCount > 0)
		{
			// DestroyImmediate removes the old tree at once rather than at the end of the frame,
			// so the old and new screens never coexist in the hierarchy.
			DestroyImmediate(gameView.transform.GetChild(0).gameObject);	//再新規作成の筐体を削除
		}
		
		// Scratch locals reused for each piece in the loops and meter blocks. Only the fields
		// assigned further down keep references after the method returns.
		GameObject machine,reel_panel,reel,reelCover,effect,number,label,bonus,bonusFrame,bonusCover,bonusGradation,betOne;
		
		// Adding an Image gives the object a RectTransform, which is why
		// GetComponent<RectTransform> on the next lines finds one.
		GameObject root = new GameObject();
		root.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/pattern");
		// With the default centred anchors, these two offsets make the root exactly W_WIDTH by
		// W_HEIGHT, centred on its parent.
		root.GetComponent<RectTransform>().offsetMin = new Vector2( -W_WIDTH/2f , -W_HEIGHT/2f );
		root.GetComponent<RectTransform>().offsetMax = new Vector2( W_WIDTH/2f , W_HEIGHT/2f );
		// Passing false keeps the local values, so the root's size and position are taken relative
		// to gameView rather than preserved in world space.
		root.transform.SetParent(this.gameView.transform,false);
		root.transform.localPosition = new Vector3(0,0,0);
		GameObject background = new GameObject();	//背景
		// The enum name forms the folder, so Themes.x2345 loads "Images/theme_x2345/bg". Every
		// theme value needs a matching bg sprite under Resources.
		background.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/theme_"+theme+"/bg");
		
		// The background takes the sprite's own pixel size, and every later element is positioned
		// relative to its centre.
		background.GetComponent<Image>().SetNativeSize();
		background.transform.SetParent(root.transform,false);
		background.transform.localPosition = new Vector3(0,0,0);
		
		GameObject settingButton = new GameObject();		// settings
		settingButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_setting");
		settingButton.GetComponent<Image>().SetNativeSize();
		settingButton.AddComponent<Button>().image = settingButton.GetComponent<Image>();
		settingButton.GetComponent<Button>().onClick.AddListener(this.onSetting);
		// The position is set before SetParent(…, false). That call keeps local values, so this
		// becomes the offset from the background's centre: 35 px in from the top-right corner of a
		// W_WIDTH by W_HEIGHT area.
		settingButton.transform.localPosition = new Vector3(W_WIDTH/2f - 35,W_HEIGHT/2f - 35, 0);
		settingButton.transform.SetParent(background.transform,false);
		
		GameObject backToMenu = new GameObject();		//バック
		backToMenu.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
		backToMenu.GetComponent<Image>().SetNativeSize();
		backToMenu.AddComponent<Button>().image = backToMenu.GetComponent<Image>();
		backToMenu.GetComponent<Button>().onClick.AddListener(this.onBack);
		// Mirror of the settings button: 35 px in from the top-left corner.
		backToMenu.transform.localPosition = new Vector3(-W_WIDTH/2f + 35,W_HEIGHT/2f - 35, 0);
		backToMenu.transform.SetParent(background.transform,false);
		
		// Builds one machine per index i. reel_index[i] and paylineImages[i] must have at least
		// MACHINE entries.
		for(int i=0;i<MACHINE;i++)
		{
			machine = new GameObject();
			machine.transform.SetParent(background.transform,false);
			// With three or more machines, each is drawn at half size so the grid fits.
			machine.transform.localScale = Vector3.one * (MACHINE > 2 ? 0.5f : 1);
			// With more than two machines, they form two columns: even i at x -153 and odd i at
			// +153. Rows come from i/2: for 6 machines y = -150, 20, 190, and for 4 machines y =
			// -180, -30. With one or two machines, x is 0 and y = -100 + 260*i, so two machines
			// stack at -100 and 160.
			machine.transform.localPosition = new Vector3(MACHINE > 2 ? 153*(2*(i%2)-1) : 0 , MACHINE == 6 ? -150 + 170*(i/2) : MACHINE == 4 ? -180 + 150*(i/2) : -100 + 260*i, 0);
			// One masked panel and one cover per reel. In each iteration the cover is added after
			// its panel, so it draws on top of it.
			for(int j=0;j<REEL_SIZE;j++)
			{
				reel_panel = new GameObject("Panel");
				// RectMask2D clips the reel child to the panel's rectangle, so symbols outside the
				// window are hidden.
				reel_panel.AddComponent<RectMask2D>();
				reel = new GameObject("Reel_"+i+"_"+j);
				reelCover = new GameObject("ReelFrame_"+i+"_"+j);
				reel_panel.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel");
				reel_panel.GetComponent<Image>().type = Image.Type.Sliced;
				// Panel half-size is 88 by 130 for triplex2 and 88 by 140 otherwise. In bigbonus
				// it is scaled by 0.85 to 74.8 by 119.
				reel_panel.GetComponent<RectTransform>().offsetMax = theme == Themes.triplex2 ? new Vector2(88,130) * (theme == Themes.bigbonus ? 0.85f : 1) : new Vector2(88,140) * (theme == Themes.bigbonus ? 0.85f : 1);
				reel_panel.GetComponent<RectTransform>().offsetMin = theme == Themes.triplex2 ? new Vector2(-88,-130) * (theme == Themes.bigbonus ? 0.85f : 1): new Vector2(-88,-140) * (theme == Themes.bigbonus ? 0.85f : 1);
				reel_panel.transform.SetParent(machine.transform,false);
				// Reels are centred on j = 1. Normally x = -195, 0, 195 for j = 0..2. In bigbonus
				// the pitch is 157 and the row shifts left by 70 (x = -227, -70, 87) to make room
				// for the bonus reel at the right.
				reel_panel.transform.localPosition = new Vector3( (theme == Themes.bigbonus ? -70 + (j-1)*157 :(j - 1)*195),0,0);
				// Reel gets the theme name, its machine and reel indices, the symbol strip REEL[j]
				// and the starting index reel_index[i][j].
				reel.AddComponent<Reel>().initReel(theme.ToString(),i, j, REEL[j], reel_index[i][j]);
				// The reel object was created without UI components, so its RectTransform is added
				// here explicitly to give it a 200 by 200 rect.
				reel.AddComponent<RectTransform>().offsetMax = new Vector2(100, 100);
				reel.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -100);
				reel.transform.SetParent(reel_panel.transform,false);
				reel.transform.localPosition = new Vector3(0,0,0);
				// bigbonus shrinks the reel contents by the same 0.85 used for the panel, so they
				// still fit the window.
				reel.transform.localScale = Vector3.one * (theme == Themes.bigbonus ? 0.85f : 1);
				reelCover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel_cover");
				reelCover.GetComponent<Image>().type = Image.Type.Sliced;
				reelCover.GetComponent<RectTransform>().offsetMax = theme == Themes.triplex2 ? new Vector2(98,130) * (theme == Themes.bigbonus ? 0.85f : 1)  : new Vector2(98,140) * (theme == Themes.bigbonus ? 0.85f : 1);
				reelCover.GetComponent<RectTransform>().offsetMin =  theme == Themes.triplex2 ? new Vector2(-98,-130) * (theme == Themes.bigbonus ? 0.85f : 1) : new Vector2(-98,-140) * (theme == Themes.bigbonus ? 0.85f : 1);
				// Covers are siblings of the panels under the machine, not children, so the
				// panel's mask does not clip them. They are 10 px wider on each side than the
				// panel.
				reelCover.transform.SetParent(machine.transform,false);
				reelCover.transform.localPosition = new Vector3((theme == Themes.bigbonus ? -70 + (j-1)*157 :(j - 1)*195),0,0);
			}
			// Effects are built in a separate loop, so every effect is a later sibling than all
			// reels and covers and draws above them.
			for(int j=0;j<REEL_SIZE;j++)
			{
				effect = new GameObject("ReelEffect_"+i+"_"+j);
				effect.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel_effect");
				effect.GetComponent<Image>().type = Image.Type.Sliced;
				// Effects start fully transparent, so nothing shows over the reels until something
				// changes the alpha.
				effect.GetComponent<Image>().color = new Color(1,1,1,0);
				effect.GetComponent<RectTransform>().offsetMax = new Vector2(128, 170) * (theme == Themes.bigbonus ? 0.85f : 1);
				effect.GetComponent<RectTransform>().offsetMin = new Vector2(-128, -170) * (theme == Themes.bigbonus ? 0.85f : 1);
				effect.AddComponent<Effect>();
				effect.transform.SetParent(machine.transform,false);
				// Uses the same x formula as the reels so each effect stays centred on its reel.
				effect.transform.localPosition = new Vector3((theme == Themes.bigbonus ? -70 + (j-1)*157 :(j - 1)*195),0,0);
			}
			// The list is cleared before refilling because the previous screen's payline objects
			// were destroyed. After the loop, index j holds payline j.
			paylineImages[i].Clear();
			for(int j=0;j<PAYLINES;j++)
			{
				GameObject payline = new GameObject();
				// With several paylines, line j uses sprite line_(j+1): for example, j = 0 loads
				// "Images/line_1". A single payline uses line_0.
				payline.AddComponent<Image>().sprite = Resources.Load<Sprite>(PAYLINES > 1 ? "Images/line_"+(j+1) : "Images/line_0");
				payline.GetComponent<Image>().SetNativeSize();
				// Multiple lines are shown faint at alpha 0.3. A lone payline is fully opaque.
				payline.GetComponent<Image>().color = new Color(1,1,1,PAYLINES > 1 ? 0.3f : 1);
				payline.transform.SetParent(machine.transform,false);
				// Paylines are centred at x -70 in bigbonus, matching the shifted middle reel.
				payline.transform.localPosition = new Vector3((theme == Themes.bigbonus ? -70 : 0), 0, 0);
				// A single payline is enlarged to 1.2. bigbonus multiplies by 0.8, so its single
				// line ends up at 0.96.
				payline.transform.localScale = Vector3.one * (PAYLINES > 1 ? 1 : 1.2f) * (theme == Themes.bigbonus ? 0.8f : 1);
				paylineImages[i].Add(payline);
			}
			// bigbonus adds a bonus reel per machine. Its parts are placed on the background, not
			// the machine, so the machine's scale and x offset do not apply.
			if(theme == Themes.bigbonus)
			{
				reel_panel = new GameObject("Panel");
				reel_panel.AddComponent<RectMask2D>();
				reel_panel.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bonus");
				reel_panel.GetComponent<Image>().SetNativeSize();
				reel_panel.transform.SetParent(background.transform,false);
				// Uses y = -100 + 260*i, the same row formula as the one- or two-machine layout,
				// so each bonus reel lines up with its machine.
				reel_panel.transform.localPosition = new Vector3(240,-100 + 260*i,0);
				reel_panel.transform.localScale = Vector3.one * 1.15f;
				
				bonus = new GameObject("Bonus");
				// Bonus receives the theme name, the BONUS strip, BONUS.Length - 1 as its starting
				// index, and the shared audio source and sound. BONUS must be non-empty.
				bonus.AddComponent<Bonus>().initBonus(theme.ToString(), BONUS, BONUS.Length  - 1, audioSource, bonusReelSound);
				bonus.AddComponent<RectTransform>().offsetMax = new Vector2(100, 100);
				bonus.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -100);
				bonus.transform.SetParent(reel_panel.transform,false);
				bonus.transform.localPosition = new Vector3(0,0,0);
				
				bonusCover = new GameObject("BonusCover");
				bonusCover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bonus_cover");
				bonusCover.GetComponent<Image>().SetNativeSize();
				// The cover is tinted dark grey at alpha 0.7, so the bonus reel appears dimmed
				// beneath it.
				bonusCover.GetComponent<Image>().color = new Color(0.2f,0.2f,0.2f,0.7f);
				bonusCover.transform.SetParent(background.transform,false);
				bonusCover.transform.localPosition = new Vector3(240,-100 + 260*i,0);
				bonusCover.transform.localScale = Vector3.one * 1.15f;
				
				bonusGradation = new GameObject();
				bonusGradation.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bonus_gradation");
				bonusGradation.GetComponent<Image>().SetNativeSize();
				bonusGradation.GetComponent<Image>().color = new Color(0.8f,0.8f,0.8f);
				bonusGradation.transform.SetParent(background.transform,false);
				bonusGradation.transform.localPosition = new Vector3(240,-100 + 260*i,0);
				bonusGradation.transform.localScale = Vector3.one * 1.15f;
				
				bonusFrame = new GameObject("BonusFrame");
				bonusFrame.transform.SetParent(background.transform,false);
				bonusFrame.transform.localPosition = new Vector3(240,-100 + 260*i,0);
				// SpriteAnimation is set up from "Images/bonus_frame" with the count 5. The next
				// lines then read an Image from this object.
				bonusFrame.AddComponent<SpriteAnimation>().SetSprites("Images/bonus_frame",5);
				bonusFrame.GetComponent<Image>().color = new Color(1,1,1,0.5f);
				// The frame's Image starts disabled, so the animated frame is hidden until it is
				// enabled elsewhere.
				bonusFrame.GetComponent<Image>().enabled = false;
				bonusFrame.transform.localScale = Vector3.one * 1.15f;
			}
		}
		
		// Each meter follows one pattern: a sliced number_bg box, a dim placeholder text, then the
		// live red value at the same spot. The value is added later, so it draws over the
		// placeholder. A small caption sits 40 px above.
		GameObject meter = new GameObject();		//上部枠メーター
		meter.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
		meter.GetComponent<Image>().type = Image.Type.Sliced;
		meter.GetComponent<RectTransform>().offsetMax = new Vector2(32,28);
		meter.GetComponent<RectTransform>().offsetMin = new Vector2(-32,-28);
		meter.transform.SetParent(background.transform,false);
		meter.transform.localPosition = new Vector3(theme == Themes.x2345 ? 200 : 215,-305,0);
		// The dim "8" shows every digit position behind the live value. Its colour is a
		// translucent grey (alpha 0.5).
		number = new GameObject();
		number.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		number.GetComponent<Text>().text = "8";
		number.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		number.GetComponent<Text>().color = new Color(0.39215686f,0.3529412f,0.3529412f,0.5f);
		number.GetComponent<Text>().fontSize = 45;
		number.GetComponent<RectTransform>().offsetMax = new Vector2(20,50);
		number.GetComponent<RectTransform>().offsetMin = new Vector2(-20,-50);
		number.transform.SetParent(meter.transform,false);
		number.transform.localPosition = new Vector3(0,5,0);
		// The BET value meter sits at x 200 in x2345 and 215 in other themes.
		betNumber = new GameObject();	//BET数
		betNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		// In triple9 the meter shows bet times lines, for example _bet 2 and _payline 9 gives 18.
		// Other themes show _bet alone.
		betNumber.GetComponent<Text>().text = string.Empty + (theme == Themes.triple9 ? _bet*_payline : _bet);
		betNumber.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		betNumber.GetComponent<Text>().color = Color.red;
		betNumber.GetComponent<Text>().fontSize = 45;
		betNumber.AddComponent<Outline>().effectColor = new Color(150/255f,0/255f,0/255f);
		betNumber.GetComponent<RectTransform>().offsetMax = new Vector2(20,50);
		betNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-20,-50);
		betNumber.transform.SetParent(meter.transform,false);
		betNumber.transform.localPosition = new Vector3(0,5,0);
		label = new GameObject();
		label.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		// The caption matches the value chosen above: "BET LINES" in triple9, "BET" otherwise.
		label.GetComponent<Text>().text = theme == Themes.triple9 ? "BET LINES" : "BET";
		label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		label.GetComponent<Text>().fontSize = 25;
		label.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		label.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		label.transform.SetParent(meter.transform,false);
		label.transform.localPosition = new Vector3(0,40,0);
		// With several machines, a multiplier label such as "x4" is placed 55 px right of the bet
		// digits.
		if(MACHINE > 1)	//枠の数
		{
			label = new GameObject();
			label.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
			label.GetComponent<Text>().text = "x"+MACHINE;
			label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			label.GetComponent<Text>().fontSize = 40;
			label.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
			label.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
			label.transform.SetParent(meter.transform,false);
			label.transform.localPosition = new Vector3(55,0,0);
		}
		// Only x2345 gets the separate LINE and TOTAL meters. Other themes never assign lineNumber
		// or totalNumber here.
		if(theme == Themes.x2345)
		{
			meter = new GameObject();
			meter.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
			meter.GetComponent<Image>().type = Image.Type.Sliced;
			meter.GetComponent<RectTransform>().offsetMax = new Vector2(32,28);
			meter.GetComponent<RectTransform>().offsetMin = new Vector2(-32,-28);
			meter.transform.SetParent(background.transform,false);
			meter.transform.localPosition = new Vector3(122,-305,0);
			number = new GameObject();
			number.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
			number.GetComponent<Text>().text = "8";
			number.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			number.GetComponent<Text>().color = new Color(0.39215686f,0.3529412f,0.3529412f,0.5f);
			number.GetComponent<Text>().fontSize = 45;
			number.GetComponent<RectTransform>().offsetMax = new Vector2(40,50);
			number.GetComponent<RectTransform>().offsetMin = new Vector2(-40,-50);
			number.transform.SetParent(meter.transform,false);
			number.transform.localPosition = new Vector3(0,5,0);
			// Shows the current _payline count in the LINE meter at x 122.
			lineNumber = new GameObject();		//LINE数
			lineNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
			lineNumber.GetComponent<Text>().text = string.Empty + _payline;
			lineNumber.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			lineNumber.GetComponent<Text>().color = Color.red;
			lineNumber.GetComponent<Text>().fontSize = 45;
			lineNumber.AddComponent<Outline>().effectColor = new Color(150/255f,0/255f,0/255f);
			lineNumber.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
			lineNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
			lineNumber.transform.SetParent(meter.transform,false);
			lineNumber.transform.localPosition = new Vector3(0,5,0);
			label = new GameObject();
			label.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
			label.GetComponent<Text>().text = "LINE";
			label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			label.GetComponent<Text>().fontSize = 25;
			label.GetComponent<RectTransform>().offsetMax = new Vector2(150,50);
			label.GetComponent<RectTransform>().offsetMin = new Vector2(-150,-50);
			label.transform.SetParent(meter.transform,false);
			label.transform.localPosition = new Vector3(0,40,0);
			// The TOTAL meter box is tinted yellow, and its caption is yellow too.
			meter = new GameObject();	//TOTAL数
			meter.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
			meter.GetComponent<Image>().type = Image.Type.Sliced;
			meter.GetComponent<RectTransform>().offsetMax = new Vector2(32,28);
			meter.GetComponent<RectTransform>().offsetMin = new Vector2(-32,-28);
			meter.GetComponent<Image>().color = new Color(1,1,0,1);
			meter.transform.SetParent(background.transform,false);
			meter.transform.localPosition = new Vector3(275,-305,0);
			number = new GameObject();
			number.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
			// Two placeholder digits are shown, right-aligned like the value, so the live digits
			// land over the rightmost placeholders.
			number.GetComponent<Text>().text = "88";
			number.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
			number.GetComponent<Text>().color = new Color(0.39215686f,0.3529412f,0.3529412f,0.5f);
			number.GetComponent<Text>().fontSize = 45;
			number.GetComponent<RectTransform>().offsetMax = new Vector2(20,50);
			number.GetComponent<RectTransform>().offsetMin = new Vector2(-20,-50);
			number.transform.SetParent(meter.transform,false);
			number.transform.localPosition = new Vector3(0,5,0);
			totalNumber = new GameObject();
			totalNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
			// Total stake is lines times bet: for example, 5 lines at bet 2 shows "10".
			totalNumber.GetComponent<Text>().text = string.Empty + _payline*_bet;
			totalNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
			totalNumber.GetComponent<Text>().color = Color.red;
			totalNumber.GetComponent<Text>().fontSize = 45;
			totalNumber.AddComponent<Outline>().effectColor = new Color(150/255f,0/255f,0/255f);
			totalNumber.GetComponent<RectTransform>().offsetMax = new Vector2(20,50);
			totalNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-20,-50);
			totalNumber.transform.SetParent(meter.transform,false);
			totalNumber.transform.localPosition = new Vector3(0,5,0);
			label = new GameObject();
			label.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
			label.GetComponent<Text>().text = "TOTAL";
			label.GetComponent<Text>().color = new Color(1f,1f,0f,1);
			label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			label.GetComponent<Text>().fontSize = 25;
			label.GetComponent<RectTransform>().offsetMax = new Vector2(150,50);
			label.GetComponent<RectTransform>().offsetMin = new Vector2(-150,-50);
			label.transform.SetParent(meter.transform,false);
			label.transform.localPosition = new Vector3(0,40,0);
		}
		// The WINNINGS meter is tinted yellow in x2345 and white otherwise. Its width and position
		// change with the theme so it fits beside the extra x2345 meters.
		meter = new GameObject();		//払い出し数
		meter.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
		meter.GetComponent<Image>().color = new Color(1,1,theme == Themes.x2345 ? 0 : 1,1);
		meter.GetComponent<Image>().type = Image.Type.Sliced;
		meter.GetComponent<RectTransform>().offsetMax = new Vector2(theme == Themes.x2345 ? 70 : 75,28);
		meter.GetComponent<RectTransform>().offsetMin = new Vector2(theme == Themes.x2345 ? -70 : -75,-28);
		meter.transform.SetParent(background.transform,false);
		meter.transform.localPosition = new Vector3((theme == Themes.x2345 ? 5 : 80), -305, 0);
		number = new GameObject();
		number.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		// The placeholder is right-aligned so the actual amount overlays its rightmost digits.
		number.GetComponent<Text>().text = "88,888";
		number.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		number.GetComponent<Text>().color = new Color(0.39215686f,0.3529412f,0.3529412f,0.5f);
		number.GetComponent<Text>().fontSize = 45;
		number.GetComponent<RectTransform>().offsetMax = new Vector2(60,50);
		number.GetComponent<RectTransform>().offsetMin = new Vector2(-60,-50);
		number.transform.SetParent(meter.transform,false);
		number.transform.localPosition = new Vector3(0,5,0);
		winNumber = new GameObject();
		winNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		// "#,###0" adds thousands separators and always keeps one digit: 12345 gives "12,345" and
		// 0 gives "0".
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", _win);
		winNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		winNumber.GetComponent<Text>().color = Color.red;
		winNumber.GetComponent<Text>().fontSize = 45;
		winNumber.AddComponent<Outline>().effectColor = new Color(150/255f,0/255f,0/255f);
		winNumber.GetComponent<RectTransform>().offsetMax = new Vector2(60,50);
		winNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-60,-50);
		winNumber.transform.SetParent(meter.transform,false);
		winNumber.transform.localPosition = new Vector3(0,5,0);
		// A TextAnimation component is attached to the win display. The text set above is the
		// starting value.
		winNumber.AddComponent<TextAnimation>();
		label = new GameObject();
		label.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		label.GetComponent<Text>().text = "WINNINGS";
		label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		label.GetComponent<Text>().fontSize = 25;
		label.GetComponent<Text>().color = new Color(1,1,theme == Themes.x2345 ? 0 : 1,1);
		label.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		label.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		label.transform.SetParent(meter.transform,false);
		label.transform.localPosition = new Vector3(0,40,0);
		// The CREDITS meter has the widest box (half-width 115 or 126) to hold up to nine digits
		// with separators.
		meter = new GameObject();		//クレジット数
		meter.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
		meter.GetComponent<Image>().color = new Color(1,1,theme == Themes.x2345 ? 0 : 1,1);
		meter.GetComponent<Image>().type = Image.Type.Sliced;
		meter.GetComponent<RectTransform>().offsetMax = new Vector2(theme == Themes.x2345 ? 115 : 126,28);
		meter.GetComponent<RectTransform>().offsetMin = new Vector2(theme == Themes.x2345 ? -115 : -126,-28);
		meter.transform.SetParent(background.transform,false);
		meter.transform.localPosition = new Vector3((theme == Themes.x2345 ? -190 : -150), -305, 0);
		number = new GameObject();
		number.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		number.GetComponent<Text>().text = "888,888,888";
		number.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		number.GetComponent<Text>().color = new Color(0.39215686f,0.3529412f,0.3529412f,0.5f);
		number.GetComponent<Text>().fontSize = 45;
		number.GetComponent<RectTransform>().offsetMax = new Vector2(105,50);
		number.GetComponent<RectTransform>().offsetMin = new Vector2(-105,-50);
		number.transform.SetParent(meter.transform,false);
		number.transform.localPosition = new Vector3(0,5,0);
		creditNumber_game = new GameObject();
		creditNumber_game.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		// The text starts empty. The Number component added next is given the credit value via
		// SetNumber(_credit).
		creditNumber_game.GetComponent<Text>().text = string.Empty;
		creditNumber_game.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		creditNumber_game.GetComponent<Text>().color = Color.red;
		creditNumber_game.GetComponent<Text>().fontSize = 45;
		creditNumber_game.AddComponent<Number>().SetNumber(this._credit);
		// Number is given the name "onPlaySound" and the creditSound clip.
		creditNumber_game.GetComponent<Number>().SetAudio("onPlaySound",creditSound);
		creditNumber_game.AddComponent<Outline>().effectColor = new Color(150/255f,0/255f,0/255f);
		creditNumber_game.GetComponent<RectTransform>().offsetMax = new Vector2(105,50);
		creditNumber_game.GetComponent<RectTransform>().offsetMin = new Vector2(-105,-50);
		creditNumber_game.transform.SetParent(meter.transform,false);
		creditNumber_game.transform.localPosition = new Vector3(0,5,0);
		label = new GameObject();
		label.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		label.GetComponent<Text>().text = "CREDITS";
		label.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		label.GetComponent<Text>().fontSize = 25;
		label.GetComponent<Text>().color = new Color(1,1,theme == Themes.x2345 ? 0 : 1,1);
		label.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		label.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		label.transform.SetParent(meter.transform,false);
		label.transform.localPosition = new Vector3(0,40,0);
		
		// The button row depends on the theme. Each choice assigns spin and wires spin, bet and
		// line buttons to the class's handlers. bigbonus and the default branch add bet-max and
		// bet-one buttons, while x2345 adds bet and line buttons instead.
		if(theme == Themes.bigbonus)
		{
			spin = new GameObject();
			spin.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_bonus_y");
			spin.GetComponent<Image>().SetNativeSize();
			spin.AddComponent<Button>().image = spin.GetComponent<Image>();
			// SpriteSwap shows state.pressedSprite while the button is held and returns to the
			// normal sprite on release.
			spin.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			SpriteState state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_bonus_on");
			spin.GetComponent<Button>().spriteState = state;
			spin.GetComponent<Button>().onClick.AddListener(this.onSpin);
			spin.transform.localPosition = new Vector3(5,-400,0);
			// The bonus spin button is stretched 1.15 horizontally only.
			spin.transform.localScale = new Vector3(1.15f,1,1);
			spin.transform.SetParent(background.transform,false);
			// Blinking is started with the red sprite and then paused at once, so the button
			// starts steady.
			Blink bonusBlinkSpin = spin.AddComponent<Blink>();
			bonusBlinkSpin.startBlink("Images/bt_bonus_r",1);
			bonusBlinkSpin.pauseBlink();
			GameObject betMax = new GameObject();
			betMax.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_betmax");
			betMax.GetComponent<Image>().SetNativeSize();
			betMax.AddComponent<Button>().image = betMax.GetComponent<Image>();
			betMax.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_betmax_on");
			betMax.GetComponent<Button>().spriteState = state;
			betMax.GetComponent<Button>().onClick.AddListener(this.onMaxBet);
			betMax.transform.SetParent(background.transform,false);
			betMax.transform.localPosition = new Vector3(235,-400,0);
			betOne = new GameObject();
			betOne.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_betone_right");
			betOne.GetComponent<Image>().SetNativeSize();
			betOne.AddComponent<Button>().image = betOne.GetComponent<Image>();
			betOne.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_betone_right_on");
			betOne.GetComponent<Button>().spriteState = state;
			betOne.GetComponent<Button>().onClick.AddListener(this.onBetOne);
			// bigbonus uses the right-facing bet-one sprites and places the button between spin (x
			// 5) and bet-max (x 235).
			betOne.transform.localPosition = new Vector3(125,-400,0);
			betOne.transform.SetParent(background.transform,false);
		}else if(theme == Themes.x2345){
			spin = new GameObject();
			spin.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_spin");
			spin.GetComponent<Image>().SetNativeSize();
			spin.AddComponent<Button>().image = spin.GetComponent<Image>();
			spin.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			SpriteState state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_spin_on");
			spin.GetComponent<Button>().spriteState = state;
			spin.GetComponent<Button>().onClick.AddListener(this.onSpin);
			spin.transform.localPosition = new Vector3(220,-400,0);
			spin.transform.SetParent(background.transform,false);
			GameObject bet = new GameObject();
			bet.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_bet");
			bet.GetComponent<Image>().SetNativeSize();
			bet.AddComponent<Button>().image = bet.GetComponent<Image>();
			bet.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_bet_on");
			bet.GetComponent<Button>().spriteState = state;
			bet.GetComponent<Button>().onClick.AddListener(this.onBet);
			bet.transform.SetParent(background.transform,false);
			bet.transform.localPosition = new Vector3(100,-400,0);
			GameObject line = new GameObject();
			line.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_line");
			line.GetComponent<Image>().SetNativeSize();
			line.AddComponent<Button>().image = line.GetComponent<Image>();
			line.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_line_on");
			line.GetComponent<Button>().spriteState = state;
			line.GetComponent<Button>().onClick.AddListener(this.onLine);
			line.transform.localPosition = new Vector3(-10,-400,0);
			line.transform.SetParent(background.transform,false);
		}else{
			spin = new GameObject();
			spin.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_spin");
			spin.GetComponent<Image>().SetNativeSize();
			spin.AddComponent<Button>().image = spin.GetComponent<Image>();
			spin.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			SpriteState state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_spin_on");
			spin.GetComponent<Button>().spriteState = state;
			spin.GetComponent<Button>().onClick.AddListener(this.onSpin);
			spin.transform.localPosition = new Vector3(220,-400,0);
			spin.transform.SetParent(background.transform,false);
			GameObject betMax = new GameObject();
			betMax.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_betmax");
			betMax.GetComponent<Image>().SetNativeSize();
			betMax.AddComponent<Button>().image = betMax.GetComponent<Image>();
			betMax.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_betmax_on");
			betMax.GetComponent<Button>().spriteState = state;
			betMax.GetComponent<Button>().onClick.AddListener(this.onMaxBet);
			betMax.transform.SetParent(background.transform,false);
			betMax.transform.localPosition = new Vector3(100,-400,0);
			betOne = new GameObject();
			betOne.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_betone");
			betOne.GetComponent<Image>().SetNativeSize();
			betOne.AddComponent<Button>().image = betOne.GetComponent<Image>();
			betOne.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
			state = new SpriteState();
			state.pressedSprite = Resources.Load<Sprite>("Images/bt_betone_on");
			betOne.GetComponent<Button>().spriteState = state;
			betOne.GetComponent<Button>().onClick.AddListener(this.onBetOne);
			betOne.transform.localPosition = new Vector3(-10,-400,0);
			betOne.transform.SetParent(background.transform,false);
		}
		// The leaderboard and free-credit buttons are added in every theme, at x -120 and -230 on
		// the button row (y -400).
		GameObject leader = new GameObject();	//リーダーボタン
		leader.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_leader");
		leader.GetComponent<Image>().SetNativeSize();
		leader.AddComponent<Button>().image = leader.GetComponent<Image>();
		leader.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
		SpriteState leaderState = new SpriteState();
		leaderState.pressedSprite = Resources.Load<Sprite>("Images/bt_leader_on");
		leader.GetComponent<Button>().spriteState = leaderState;
		leader.GetComponent<Button>().onClick.AddListener(this.onLeaderBoard);
		leader.transform.localPosition = new Vector3(-120,-400,0);
		leader.transform.SetParent(background.transform,false);
		// The named "FreeCredit" object is kept in freeCredit_game.
		freeCredit_game = new GameObject("FreeCredit");
		freeCredit_game.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_free");
		freeCredit_game.GetComponent<Image>().SetNativeSize();
		freeCredit_game.AddComponent<Button>().image = freeCredit_game.GetComponent<Image>();
		freeCredit_game.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
		SpriteState free_creditState = new SpriteState();
		free_creditState.pressedSprite = Resources.Load<Sprite>("Images/bt_free_on");
		freeCredit_game.GetComponent<Button>().spriteState = free_creditState;
		freeCredit_game.GetComponent<Button>().onClick.AddListener(this.onFreeCredits);
		freeCredit_game.transform.localPosition = new Vector3(-230,-400,0);
		freeCredit_game.transform.SetParent(background.transform,false);
		// Unlike the bonus spin button, this blink is left running, so the free-credit button
		// blinks from the start.
		freeCredit_game.AddComponent<Blink>().startBlink("Images/bt_free_fire",1);
		
		// Only triplex2 and triplex6 get a paytable image 130 px above centre, plus a toggle
		// button. payTable is assigned only in this branch.
		if(theme == Themes.triplex2 || theme == Themes.triplex6)
		{
			payTable = new GameObject();	//ペイアウト
			// Loads the theme's own paytable, for example "Images/theme_triplex6/paytable".
			payTable.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/theme_"+theme+"/paytable");
			payTable.GetComponent<Image>().SetNativeSize();
			payTable.transform.SetParent(background.transform,false);
			payTable.transform.localPosition = new Vector3(0,130,0);
			GameObject upDown = new GameObject("UpDown");
			upDown.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_down");
			upDown.GetComponent<Image>().SetNativeSize();
			upDown.AddComponent<Button>().image = upDown.GetComponent<Image>();
			// The button starts with the down-arrow sprite, and clicking it calls onMore.
			upDown.GetComponent<Button>().onClick.AddListener(this.onMore);
			upDown.transform.localPosition = new Vector3(250,330,0);
			upDown.transform.SetParent(background.transform,false);
		}
	}
}
