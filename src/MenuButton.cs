/*
 * Handles a tap on one menu sprite. OnMouseDown ignores the tap while MenuManager.Instance reports
 * the menu as not clickable, plays a short wobble-and-grow tween, then OnClick acts on whichever
 * public role flag is set in the inspector. Most roles call MenuManager's slide-in and slide-out
 * coroutines. The play role starts a scene transition, the share and more-games roles open URLs,
 * and the sound and reset-confirm roles write PlayerPrefs. Sound state lives in the SOUND key,
 * which OnClick toggles and SetSoundButton reads to pick the sprite and to play or pause the
 * attached AudioSource.
 */
using System;
using UnityEngine;
using Prime31.TransitionKit;
using Holoville.HOTween;

public class MenuButton : MonoBehaviour
{
    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    private const string TWEET_LANGUAGE = "en";
    /// <summary>
    /// Role flags are set per instance in the inspector. OnClick tests them in its own if/else
    /// order and acts only on the first true one, so each button should have exactly one flag set.
    /// </summary>
    public bool PlayButton;
    public bool HighscoreButton;
    public bool MoreGamesButton;
    public bool ResetButton;
    public bool StatsButton;
    public bool SoundButton;
    public bool TwitterButton;
    public bool FacebookButton;
    public bool HelpButton;
    public bool HighScoreOKButton;
    public bool StatsOKButton;
    public bool ResetOKButton;
    public bool ResetNotNowButton;
    public bool HelpScreen;
   
    #region IMPORTANT  ---- before release put your api ID.
    private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
    #endregion

    /// <summary>
    /// SetSoundButton swaps between these two sprites.
    /// </summary>
    public Sprite SoundOn;
    public Sprite SoundOff;
    
    SpriteRenderer _renderer;
    /// <summary>
    /// The scale is captured once in Awake, and the click tween restores this saved value rather
    /// than the current scale, which may be mid-tween.
    /// </summary>
    Vector3 _localScale;
    public void Awake()
    {
        _localScale = this.transform.localScale;
        if (SoundButton)
        {
            // The renderer is fetched only for the sound role, and SetSoundButton runs only on
            // sound-role paths, so other roles never touch _renderer.
            _renderer = GetComponent<SpriteRenderer>();
            SetSoundButton();
        }

    }

    private void SetSoundButton()
    {
        // A missing SOUND key reads as 1, so sound is on by default.
        _renderer.sprite = PlayerPrefs.GetInt("SOUND", 1) == 1 ? SoundOn : SoundOff;

        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
        {
            // This expects an AudioSource on the same GameObject as the sound button.
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Pause();
        }
    }

    public void OnMouseDown()
    {
        // MenuManager clears this gate during every slide transition, so taps made mid-animation
        // are dropped entirely, including the wobble.
        if (!MenuManager.Instance.IsMenuButtonClickable)
        {
            return;
        }
        // The sprite tilts +5 degrees at once, then yoyos its scale to 1.05x and its rotation
        // toward -5 four times at 0.1 s each, 0.4 s in total.
        this.transform.Rotate(new Vector3(0, 0, 5));
        HOTween.To(this.gameObject.transform, .1f, new TweenParms().
            Prop("localScale", _localScale * 1.05f).Prop("rotation", new Vector3(0, 0, -5))
                .Loops(4, LoopType.Yoyo));

        // The 0.4 s delay matches the end of the yoyo; this tween then returns scale and rotation
        // to rest over 0.025 s.
        HOTween.To(this.gameObject.transform, .025f, new TweenParms().
            Prop("localScale", _localScale).Prop("rotation", new Vector3(0, 0, 0)).Delay(.4f));

        // OnClick runs immediately, without waiting for the wobble to finish.
        OnClick();
    }

    private void OnClick()
	{
	    if (PlayButton)
	    {
            // Nothing on this path turns the gate back on, because the scene is being replaced.
            MenuManager.Instance.IsMenuButtonClickable = false;

            var levelToPlay = PlayerPrefs.GetInt("LEVEL", 0);
            // LEVEL 0, which is also the value when the key is unset, fades to black into build
            // scene 3. Any other saved level slides into scene 2.
            if (levelToPlay == 0)
            {
                var transition = new FadeTransition
                {
                    duration = 0.5f,
                    fadedDelay = 0f,
                    fadeToColor = Color.black,
                    nextScene = 3
                };

                TransitionKit.instance.transitionWithDelegate(transition); 
            }
            else
            {
                var transition = new VerticalSlicesTransition
                {
                    nextScene = 2,
                    divisions = UnityEngine.Random.Range(3, 20)
                };

                TransitionKit.instance.transitionWithDelegate(transition); 
            }

            
	    }
	    else if (HighscoreButton)
	    {
            MenuManager.Instance.OnHighScoreButtonClicked();
	    }
        else if (MoreGamesButton)
        {
            Application.OpenURL("http://play.google.com/store/search?q=pub:Valnenix+Labs");
        }
	    else if (ResetButton)
	    {
            MenuManager.Instance.OnResetButtonClicked();
	    }
        else if (SoundButton)
        {
            // This toggles the value: 1 becomes 0, and 0 or any other stored value becomes 1.
            // SetSoundButton then updates the sprite and the audio to match.
            PlayerPrefs.SetInt("SOUND", PlayerPrefs.GetInt("SOUND", 1) == 1 ? 0 : 1);
            SetSoundButton();
        }
        else if (TwitterButton)
	    {
            // Builds a Twitter intent URL with the escaped message and language.
            Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL("@StarBlast_game The ultimate Chain reaction Puzzle game for your phone. Download here: bit.ly/StarBlast.and") + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	    }
	    else if (FacebookButton)
	    {
            // Builds a Facebook feed-dialog URL. Each parameter value is escaped, while the base
            // URL and the app id are concatenated as they are.
            Application.OpenURL(FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID +
                                "&link=" + WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.StarBlast.game") +
                                "&name=" + WWW.EscapeURL("Star Blast") +
                                "&caption=" + WWW.EscapeURL("Play the ultimate most addictive chain reaction puzzle game") +
                                "&description=" + WWW.EscapeURL("Wow! I have spent a huge time playing Star Blast(chain reaction puzzle game), don't just sit there get it on your phone now. Download from here: https://play.google.com/store/apps/details?id=com.StarBlast.game") +
                                "&picture=" + WWW.EscapeURL("https://images.example/starblast.png") +
                                "&redirect_uri=" + WWW.EscapeURL("https://www.facebook.com/SeldeTra"));
	    }
	    else if (HelpButton)
	    {
            MenuManager.Instance.OnHelpButtonClicked();
	    }
	    else if (StatsButton)
	    {
            MenuManager.Instance.OnStatsButtonClicked();
	    }
	    else if (HighScoreOKButton)
	    {
            MenuManager.Instance.OnHighScoreOKButtonClicked();
	    }
	    else if (StatsOKButton)
	    {
            MenuManager.Instance.OnStatsOKButtonClicked();
	    }
	    else if (ResetOKButton)
	    {
            // Only the current-run keys are cleared. The lifetime keys shown on the stats panel
            // (TOTALTAPS, TOTALCOMBOS, TOTALLEVEL and HIGHSCORE) are left as they are. MenuManager
            // then reloads its cached labels from these zeroed values.
            PlayerPrefs.SetInt("SCORE",0);
            PlayerPrefs.SetInt("TAPS",0);
            PlayerPrefs.SetInt("COMBOS",0);
            PlayerPrefs.SetInt("LEVEL",0);
            MenuManager.Instance.OnResetTableButtonClicked();
	    }
	    else if (ResetNotNowButton)
	    {
	        // This runs the same close path as confirming, but no prefs change, so the reloaded
	        // labels keep their old values.
	        MenuManager.Instance.OnResetTableButtonClicked();
	    }
        else if (HelpScreen)
	    {
            MenuManager.Instance.OnHelpScreenClick();
	    }

	}
}
