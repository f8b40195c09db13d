/*
 * Handles a click on a button whose public flags choose its actions, mostly by forwarding them to
 * LevelManager.Instance. The flags are checked in order, and more than one can fire. Most board
 * buttons first require LevelManager.Instance.ClickBoardButton and then clear it, so repeat taps
 * are ignored until it is set true again. When that flag is false the method returns at once and
 * skips every later flag.
 */
using UnityEngine;
using Prime31.TransitionKit;

public class GameButtons : MonoBehaviour {

	const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	const string TWEET_LANGUAGE = "en"; 
	const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

	public bool RESTART1;
	public bool RESTART2;
	public bool QUIT;
	public bool NEXTLEVEL;
	public bool MENU;
	public bool FB;
	public bool TW;
	public bool RATEUSOK;
	public bool RATEUSNOTNOW;
	public bool QUITOK;
	public bool QUITNOTNOW;
	public bool LevelSkipOK;
	public bool LevelSkipNotNow;

	/// <summary>
	/// Unity calls this when the collider on this object is clicked.
	/// </summary>
	public void OnMouseDown () {

		// Unlike the board buttons below, this action does not check or clear ClickBoardButton.
		if (RESTART1) {

			LevelManager.Instance.Restart1 ();
		}
		if (RESTART2) {

			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.Restart2 ();
		}

		if (QUIT) {

			LevelManager.Instance.SendQuitDialogBoxIn();
		}
		if (NEXTLEVEL) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.NextLevelClicked();
		}

		if (MENU) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;

			// An int Random.Range excludes its upper bound, so the transition uses 2 to 9 slices
			// before it loads scene 1.
			var triangleTransition = new TriangleSlicesTransition() {
				nextScene = 1,
				divisions = Random.Range( 2, 10 )
			};
			TransitionKit.instance.transitionWithDelegate( triangleTransition );
		}
		if (FB) {
			
			// Each value is URL-escaped before it is joined into the feed dialog query string.
			Application.OpenURL(FACEBOOK_URL +
			                    "?app_id=" + FACEBOOK_APP_ID +
			                    "&link=" + WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.StarBlast.game") +
			                    "&name=" + WWW.EscapeURL("Star Blast") +
			                    "&caption=" + WWW.EscapeURL("Play the ultimate most addictive chain reaction puzzle game") +
			                    "&description=" + WWW.EscapeURL("Wow! I have spent a huge time playing Star Blast(chain reaction puzzle game), don't just sit there get it on your phone now. Download from here: https://play.google.com/store/apps/details?id=com.StarBlast.game") +
			                    "&picture=" + WWW.EscapeURL("https://images.example/share.png") + 
			                    "&redirect_uri=" + WWW.EscapeURL("https://studio.example/"));
			
		}

		if (TW) {
			// Opens a prefilled tweet with escaped text and language.
			Application.OpenURL (TWITTER_ADDRESS +
			                     "?text=" + WWW.EscapeURL ("@example_game The ultimate Chain reaction Puzzle game for your phone. Download here: bit.ly/StarBlast.and") +
			                     "&lang=" + WWW.EscapeURL (TWEET_LANGUAGE));
		}

		if (RATEUSOK) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.OnClickRateUsOkButton ();
		}

		if (RATEUSNOTNOW) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.OnClickRateUsNotNowButton ();
		}
		if (QUITOK) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			Debug.Log ("ABORT");
			// Time.timeScale persists across scene loads, so it is set back to normal speed before
			// leaving for scene 1.
			Time.timeScale = 1;
			var triangleTransition = new TriangleSlicesTransition() {
				nextScene = 1,
				divisions = Random.Range( 2, 10 )
			};
			TransitionKit.instance.transitionWithDelegate( triangleTransition );
		}
		if (QUITNOTNOW) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.SendQuitDialogBoxOut();
		}

		if (LevelSkipOK) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.OnClickSkipOKButton();
		}

		if (LevelSkipNotNow) {
			if (!LevelManager.Instance.ClickBoardButton)
				return;
			LevelManager.Instance.ClickBoardButton = false;
			LevelManager.Instance.OnClickSkipNotNow();
		}
	}
}
