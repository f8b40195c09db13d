/*
 * Runs the main menu as a single shared instance that MenuButton reaches through Instance. Awake
 * writes the score and stats labels from PlayerPrefs, works out an on-screen and a parked position
 * for nine buttons, parks them, and after a delay tweens them in. Each panel (high score, stats,
 * reset confirm and help) opens the same way: block clicks, slide the buttons out, wait for the
 * slowest tween, slide the panel in, then unblock. Closing a panel reverses these steps.
 * IsMenuButtonClickable is the gate MenuButton checks before acting, and each wait is sized to a
 * tween length so that clicks reopen only after the motion ends.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// MenuButton.OnMouseDown reads this gate. It is false from Awake until the first slide-in
    /// ends, and during every open and close coroutine.
    /// </summary>
    public bool IsMenuButtonClickable { get; set; }
    /// <summary>
    /// Each button has an In position, which is its on-screen world target set in
    /// menuButtonPositionCalculation, and an Out position, where it is parked while a panel is
    /// shown.
    /// </summary>
    Vector3 PlayButtonPositionIn;
    Vector3 PlayButtonPositionOut;

   

    Vector3 ResetButtonPositionIn;
    Vector3 ResetButtonPositionOut;

    Vector3 HighScoreButtonPositionIn;
    Vector3 HighScoreButtonPositionOut;

    Vector3 MoreGamesButtonPositionIn;
    Vector3 MoreGamesButtonPositionOut;

    Vector3 HelpButtonPositionIn;
    Vector3 HelpButtonPositionOut;

    Vector3 StatsButtonPositionIn;
    Vector3 StatsButtonPositionOut;

    Vector3 FacebookButtonPositionIn;
    Vector3 FacebookButtonPositionOut;

    Vector3 TwitterButtonPositionIn;
    Vector3 TwitterButtonPositionOut;

    Vector3 SoundButtonPositionIn;
    Vector3 SoundButtonPositionOut;

   /// <summary>
   /// All four panels share these positions: they slide in to the world origin and out to x = -8.
   /// setTablesPosition only stores the targets, so each panel starts wherever the scene placed it
   /// until its first tween.
   /// </summary>
   Vector3 TableInPosition;
   Vector3 TableOutPosition;

    public GameObject PlayButton;
    public GameObject ResetButton;
    public GameObject HighScoreButton;
    public GameObject MoregamesButton;
    public GameObject HelpButton;
    public GameObject StatsButton;
    public GameObject FaceBookButton;
    public GameObject TwitterButton;
    public GameObject SoundButton;

    public GameObject HighScoreTable;
    public Transform HighScoreTableOneWhite;
    public Transform HighScoreTableOneBlack;
    public Transform HighScoreTableTwoRed;
    public Transform HighScoreTableTwoBlack;


    public GameObject StatsTable;
    public Transform CurrentTotalTapsWhite;
    public Transform CurrentTotalTapsBlack;
    public Transform CurrentCombosMadeWhite;
    public Transform CurrentCombosMadeBlack;
    public Transform LifeTimeTotalTapsWhite;
    public Transform LifeTimeTotalTapsBlack;
    public Transform LifeTimeCombosMadeWhite;
    public Transform LifeTimeCombosMadeBlack;
    public Transform LevelReachedBlack;
    public Transform LevelReachedWhite;
    public Transform HighestScoreWhite;
    public Transform HighestScoreBlack;

    public GameObject ResetTable;
    public Transform ResetTextWhite;
    public Transform ResetTextBlack;

    public GameObject HelpScreen;

    /// <summary>
    /// These are kept so that ResetAllStuff can rewrite the current-run score, taps and combos
    /// labels. The other labels created in setTextPortion are not kept, so a reset does not update
    /// them.
    /// </summary>
    private FloatingText Scorered;
    private FloatingText Scoreblack;
    private FloatingText Tapswhite;
    private FloatingText Tapsblack;
    private FloatingText Comboswhite;
    private FloatingText Combosblack;

    /// <summary>
    /// Every label is shown twice, at a paired White and Black (or Red and Black) transform. Values
    /// are read from PlayerPrefs only here, so labels show the prefs as they were at Awake unless
    /// ResetAllStuff rewrites them.
    /// </summary>
    void setTextPortion()
    {
        FloatingText.Show("HIGHSCORE", "TapsLeftWhite", HighScoreTableOneWhite, Camera.main);
        FloatingText.Show("HIGHSCORE", "TapsLeftBlack", HighScoreTableOneBlack, Camera.main);

        FloatingText.Show("ARE YOU SURE?", "TapsLeftWhite", ResetTextWhite, Camera.main);
        FloatingText.Show("ARE YOU SURE?", "TapsLeftBlack", ResetTextBlack, Camera.main);

        // Current-run values (SCORE, TAPS and COMBOS) are cached in fields for ResetAllStuff. A
        // missing key shows 0.
        Scorered = FloatingText.Show(string.Format("{0}", PlayerPrefs.GetInt("SCORE",0)), "TapsLeftWhite", HighScoreTableTwoRed, Camera.main);
        Scoreblack = FloatingText.Show(string.Format("{0}", PlayerPrefs.GetInt("SCORE", 0)), "ScoreTextBlack", HighScoreTableTwoBlack, Camera.main);
        Tapswhite = FloatingText.Show(string.Format("TOTAL TAPS-{0}", PlayerPrefs.GetInt("TAPS", 0)), "StatsWhite", CurrentTotalTapsWhite, Camera.main);
        Tapsblack = FloatingText.Show(string.Format("TOTAL TAPS-{0}", PlayerPrefs.GetInt("TAPS", 0)), "StatsBlack", CurrentTotalTapsBlack, Camera.main);
        Comboswhite = FloatingText.Show(string.Format("COMBOS MADE-{0}", PlayerPrefs.GetInt("COMBOS", 0)), "StatsWhite", CurrentCombosMadeWhite, Camera.main);
        Combosblack = FloatingText.Show(string.Format("COMBOS MADE-{0}", PlayerPrefs.GetInt("COMBOS", 0)) , "StatsBlack", CurrentCombosMadeBlack, Camera.main);

        // Lifetime values use separate keys from the current-run values, so the reset path leaves
        // these labels as they were drawn here.
        FloatingText.Show(string.Format("TOTAL TAPS-{0}", PlayerPrefs.GetInt("TOTALTAPS", 0)), "StatsWhite", LifeTimeTotalTapsWhite, Camera.main);
        FloatingText.Show(string.Format("TOTAL TAPS-{0}", PlayerPrefs.GetInt("TOTALTAPS", 0)), "StatsBlack", LifeTimeTotalTapsBlack, Camera.main);
        FloatingText.Show(string.Format("COMBOS MADE-{0}", PlayerPrefs.GetInt("TOTALCOMBOS", 0)), "StatsWhite", LifeTimeCombosMadeWhite, Camera.main);
        FloatingText.Show(string.Format("COMBOS MADE-{0}", PlayerPrefs.GetInt("TOTALCOMBOS", 0)), "StatsBlack", LifeTimeCombosMadeBlack, Camera.main);
        FloatingText.Show(string.Format("LEVEL REACHED-{0}", PlayerPrefs.GetInt("TOTALLEVEL", 0)), "StatsWhite",LevelReachedWhite, Camera.main);
        FloatingText.Show(string.Format("LEVEL REACHED-{0}", PlayerPrefs.GetInt("TOTALLEVEL", 0)), "StatsBlack", LevelReachedBlack, Camera.main);
        FloatingText.Show(string.Format("HIGHEST SCORE-{0}", PlayerPrefs.GetInt("HIGHSCORE", 0)), "StatsWhite", HighestScoreWhite, Camera.main);
        FloatingText.Show(string.Format("HIGHEST SCORE-{0}", PlayerPrefs.GetInt("HIGHSCORE", 0)), "StatsBlack", HighestScoreBlack, Camera.main);
    }

    void menuButtonPositionCalculation()
    {
        // Divides the screen into 10 rows and 5 columns. On a 1080x1920 screen, heightDiv is 192
        // and widthDiv is 216, so Play sits at y = 960 + 3*192 = 1536 px, and the bottom row sits
        // at y = 960 - 576 = 384 px with x = 324, 540 and 756.
        var heightDiv = Screen.height / 10f;
        var widthDiv = Screen.width / 5f;

        // Six buttons form a centred column from three rows above the middle to two rows below it.
        // Facebook, Twitter and Sound share the row three below the middle, one column apart.
        PlayButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f + 3 * heightDiv, 0);
        ResetButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f + 2 * heightDiv, 0);
        HighScoreButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f + 1 * heightDiv, 0);
        MoreGamesButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f , 0);
        HelpButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f  - 1 * heightDiv, 0);
        StatsButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f - 2 * heightDiv, 0);
        FacebookButtonPositionIn = new Vector3(Screen.width / 2f - widthDiv, Screen.height / 2f - 3 * heightDiv, 0);
        TwitterButtonPositionIn = new Vector3(Screen.width / 2f, Screen.height / 2f - 3 * heightDiv, 0);
        SoundButtonPositionIn = new Vector3(Screen.width / 2f + widthDiv, Screen.height / 2f - 3 * heightDiv, 0);


        // The pixel positions are converted to world space. An input z of 0 means zero distance
        // from the camera, so the returned z is the camera's depth; z is flattened further down
        // for that reason.
        PlayButtonPositionIn =  Camera.main.ScreenToWorldPoint(PlayButtonPositionIn);
        ResetButtonPositionIn =  Camera.main.ScreenToWorldPoint(ResetButtonPositionIn);
        HighScoreButtonPositionIn =  Camera.main.ScreenToWorldPoint(HighScoreButtonPositionIn);
        MoreGamesButtonPositionIn = Camera.main.ScreenToWorldPoint(MoreGamesButtonPositionIn);
        HelpButtonPositionIn =  Camera.main.ScreenToWorldPoint(HelpButtonPositionIn);
        StatsButtonPositionIn =  Camera.main.ScreenToWorldPoint(StatsButtonPositionIn);
        FacebookButtonPositionIn =  Camera.main.ScreenToWorldPoint(FacebookButtonPositionIn);
        TwitterButtonPositionIn =  Camera.main.ScreenToWorldPoint(TwitterButtonPositionIn);
        SoundButtonPositionIn =  Camera.main.ScreenToWorldPoint(SoundButtonPositionIn);


        // All six column buttons park at the same world point (0, 7, 0). The bottom-row buttons
        // keep their on-screen y and park at x = -5, so they slide sideways.
        PlayButtonPositionOut = new Vector3(0, 7, 0);
        ResetButtonPositionOut = new Vector3(0, 7, 0);
        HighScoreButtonPositionOut = new Vector3(0, 7, 0);
        MoreGamesButtonPositionOut = new Vector3(0, 7, 0);
        HelpButtonPositionOut = new Vector3(0, 7, 0);
        StatsButtonPositionOut = new Vector3(0, 7, 0);
        FacebookButtonPositionOut = new Vector3(-5, FacebookButtonPositionIn.y, 0);
        TwitterButtonPositionOut = new Vector3(-5, TwitterButtonPositionIn.y, 0);
        SoundButtonPositionOut = new Vector3(-5, SoundButtonPositionIn.y, 0);

       
       

        // Sets z to 0 so the buttons move in the z = 0 plane rather than at the camera's depth.
        PlayButtonPositionIn = new Vector3(PlayButtonPositionIn.x, PlayButtonPositionIn.y, 0);
        ResetButtonPositionIn = new Vector3(ResetButtonPositionIn.x, ResetButtonPositionIn.y, 0);
        HighScoreButtonPositionIn = new Vector3(HighScoreButtonPositionIn.x, HighScoreButtonPositionIn.y, 0);
        MoreGamesButtonPositionIn = new Vector3(MoreGamesButtonPositionIn.x,MoreGamesButtonPositionIn.y,0);
        HelpButtonPositionIn = new Vector3(HelpButtonPositionIn.x, HelpButtonPositionIn.y, 0);
        StatsButtonPositionIn = new Vector3(StatsButtonPositionIn.x, StatsButtonPositionIn.y, 0);
        FacebookButtonPositionIn = new Vector3(FacebookButtonPositionIn.x, FacebookButtonPositionIn.y, 0);
        TwitterButtonPositionIn = new Vector3(TwitterButtonPositionIn.x, TwitterButtonPositionIn.y, 0);
        SoundButtonPositionIn = new Vector3(SoundButtonPositionIn.x, SoundButtonPositionIn.y, 0);
    }

    void setButtonInitialPosition()
    {
        // Puts every button at its parked position so the opening slide-in starts away from its
        // target.
        PlayButton.transform.position = PlayButtonPositionOut;
        ResetButton.transform.position = ResetButtonPositionOut;
        HighScoreButton.transform.position = HighScoreButtonPositionOut;
        MoregamesButton.transform.position = MoreGamesButtonPositionOut;
        HelpButton.transform.position = HelpButtonPositionOut;
        StatsButton.transform.position = StatsButtonPositionOut;
        FaceBookButton.transform.position = FacebookButtonPositionOut;
        TwitterButton.transform.position = TwitterButtonPositionOut;
        SoundButton.transform.position = SoundButtonPositionOut;
    }

    /// <summary>
    /// Assigned in Awake. If more than one MenuManager exists, the last one to wake becomes
    /// Instance.
    /// </summary>
    public static MenuManager Instance { get; private set; }
    public void Awake()
    {
        Instance = this;
        IsMenuButtonClickable = false;
        // The order matters: positions must be computed before setButtonInitialPosition reads
        // them, and both must happen before the slide-in coroutine starts.
        setTextPortion();
        menuButtonPositionCalculation();
        setButtonInitialPosition();
        setTablesPosition();
        sentMenuButtonIn();
    }

    private void setTablesPosition()
    {
        this.TableInPosition = new Vector3(0, 0, 0);
        this.TableOutPosition = new Vector3(-8, 0, 0);
    }

	void SendHighScore()
	{
	}

    void sentMenuButtonIn()
    {
        StartCoroutine(sentMenuButtonInCO());
    }
    IEnumerator sentMenuButtonInCO()
    {
        // A 0.5 s pause comes before the slide-in. The 1.2 s wait equals the slowest button tween
        // (Sound, 1.2 s), so clicks open as the last button lands, 1.7 s after Awake.
        yield return new WaitForSeconds(.5f);
        sendInMenuButton();
        yield return new WaitForSeconds(1.2f);
        IsMenuButtonClickable = true;
    }

    void sendInMenuButton()
    {
        // Durations step by 0.05 s from 0.8 s to 1.2 s so the buttons arrive one after another.
        // Column buttons bounce, and bottom-row buttons overshoot with Back easing. If the longest
        // duration changes, every 1.2 s wait should change with it.
        HOTween.To(PlayButton.transform, .8f, new TweenParms().Prop("position", PlayButtonPositionIn).Ease(EaseType.EaseOutBounce));
        HOTween.To(ResetButton.transform, .85f, new TweenParms().Prop("position", ResetButtonPositionIn).Ease(EaseType.EaseOutBounce));
        HOTween.To(HighScoreButton.transform, .9f, new TweenParms().Prop("position", HighScoreButtonPositionIn).Ease(EaseType.EaseOutBounce));
        HOTween.To(MoregamesButton.transform, .95f, new TweenParms().Prop("position", MoreGamesButtonPositionIn).Ease(EaseType.EaseOutBounce));
        HOTween.To(HelpButton.transform, 1f, new TweenParms().Prop("position", HelpButtonPositionIn).Ease(EaseType.EaseOutBounce));
        HOTween.To(StatsButton.transform, 1.05f, new TweenParms().Prop("position", StatsButtonPositionIn).Ease(EaseType.EaseOutBounce));
        HOTween.To(FaceBookButton.transform, 1.1f, new TweenParms().Prop("position", FacebookButtonPositionIn).Ease(EaseType.EaseOutBack));
        HOTween.To(TwitterButton.transform, 1.15f, new TweenParms().Prop("position", TwitterButtonPositionIn).Ease(EaseType.EaseOutBack));
        HOTween.To(SoundButton.transform, 1.2f, new TweenParms().Prop("position", SoundButtonPositionIn).Ease(EaseType.EaseOutBack));
    }

    public void OnHighScoreButtonClicked()
    {
        StartCoroutine(OnHighScoreButtonClickedCO());
    }
    /// <summary>
    /// Every open coroutine follows this pattern: lock clicks, slide the buttons out, wait 1.2 s
    /// for the slowest out-tween, slide the panel in, wait 0.5 s for that tween, then unlock.
    /// </summary>
    IEnumerator OnHighScoreButtonClickedCO()
    {
        IsMenuButtonClickable = false;
        SendMenuButtonOut();
        yield return new WaitForSeconds(1.2f);
        SendHighScoreTableIn();
        yield return new WaitForSeconds(.5f);
        IsMenuButtonClickable = true;
    }

    void SendHighScoreTableIn()
    {
        // The panel tween lasts 0.5 s, which matches the 0.5 s wait in the open coroutine.
        HOTween.To(HighScoreTable.transform, .5f, new TweenParms().Prop("position", TableInPosition).Ease(EaseType.EaseOutBack));
    }

    void SendHighScoreTableOut()
    {
        HOTween.To(HighScoreTable.transform, .5f, new TweenParms().Prop("position", TableOutPosition).Ease(EaseType.EaseInBack));
    }
     public void OnHighScoreOKButtonClicked()
     {
         StartCoroutine(OnHighScoreOKButtonClickedCO());
     }
     /// <summary>
     /// Every close coroutine follows this pattern: lock clicks, slide the panel out over 0.5 s,
     /// wait for it, bring the buttons back, wait 1.2 s for the slowest, then unlock.
     /// </summary>
     IEnumerator OnHighScoreOKButtonClickedCO()
     {
         IsMenuButtonClickable = false;
         SendHighScoreTableOut();
         yield return new WaitForSeconds(.5f);
         sendInMenuButton();
         yield return new WaitForSeconds(1.2f);
         IsMenuButtonClickable = true;
     }

    /// <summary>
    /// Mirrors sendInMenuButton with the same durations but In-style easing, so the 1.2 s waits in
    /// the open coroutines cover this tween as well.
    /// </summary>
    void SendMenuButtonOut()
    {
        HOTween.To(PlayButton.transform, .8f, new TweenParms().Prop("position", PlayButtonPositionOut).Ease(EaseType.EaseInBounce));
        HOTween.To(ResetButton.transform, .85f, new TweenParms().Prop("position", ResetButtonPositionOut).Ease(EaseType.EaseInBounce));
        HOTween.To(HighScoreButton.transform, .9f, new TweenParms().Prop("position", HighScoreButtonPositionOut).Ease(EaseType.EaseInBounce));
        HOTween.To(MoregamesButton.transform, .95f, new TweenParms().Prop("position", MoreGamesButtonPositionOut).Ease(EaseType.EaseInBounce));
        HOTween.To(HelpButton.transform, 1f, new TweenParms().Prop("position", HelpButtonPositionOut).Ease(EaseType.EaseInBounce));
        HOTween.To(StatsButton.transform, 1.05f, new TweenParms().Prop("position", StatsButtonPositionOut).Ease(EaseType.EaseInBounce));
        HOTween.To(FaceBookButton.transform, 1.1f, new TweenParms().Prop("position", FacebookButtonPositionOut).Ease(EaseType.EaseInBack));
        HOTween.To(TwitterButton.transform, 1.15f, new TweenParms().Prop("position", TwitterButtonPositionOut).Ease(EaseType.EaseInBack));
        HOTween.To(SoundButton.transform, 1.2f, new TweenParms().Prop("position", SoundButtonPositionOut).Ease(EaseType.EaseInBack));
    }

    
    public void OnStatsButtonClicked()
    {
        StartCoroutine(OnStatsButtonClickedCO());
    }
    /// <summary>
    /// Same timing as the high-score open coroutine; only the panel differs.
    /// </summary>
    IEnumerator OnStatsButtonClickedCO()
    {
        IsMenuButtonClickable = false;
        SendMenuButtonOut();
        yield return new WaitForSeconds(1.2f);
        SendStatsTableIn();
        yield return new WaitForSeconds(.5f);
        IsMenuButtonClickable = true;
    }

    void SendStatsTableIn()
    {
        HOTween.To(StatsTable.transform, .5f, new TweenParms().Prop("position", TableInPosition).Ease(EaseType.EaseOutBack));
    }

    void SendStatsTableOut()
    {
        HOTween.To(StatsTable.transform, .5f, new TweenParms().Prop("position", TableOutPosition).Ease(EaseType.EaseInBack));
    }

    public void OnStatsOKButtonClicked()
    {
        StartCoroutine(OnStatsOKButtonClickedCO());
    }
    /// <summary>
    /// Same close timing as the high-score panel.
    /// </summary>
    IEnumerator OnStatsOKButtonClickedCO()
    {
        IsMenuButtonClickable = false;
        SendStatsTableOut();
        yield return new WaitForSeconds(.5f);
        sendInMenuButton();
        yield return new WaitForSeconds(1.2f);
        IsMenuButtonClickable = true;
    }

     public void Update()
     {
         // Escape quits the application from the menu; in Unity on Android, the back key also
         // arrives as Escape.
         if (Input.GetKeyDown(KeyCode.Escape))
         {

             Application.Quit();
         }
     }

    public void OnResetButtonClicked()
    {
        StartCoroutine(OnResetButtonClickedCO());
    }

    /// <summary>
    /// Opens the reset confirmation with the standard open timing. The panel's buttons choose which
    /// prefs, if any, are cleared.
    /// </summary>
    IEnumerator OnResetButtonClickedCO()
    {
        IsMenuButtonClickable = false;
        SendMenuButtonOut();
        yield return new WaitForSeconds(1.2f);
        SendResetTableIn();
        yield return new WaitForSeconds(.5f);
        IsMenuButtonClickable = true;
    }
    void SendResetTableIn()
    {
        HOTween.To(ResetTable.transform, .5f, new TweenParms().Prop("position", TableInPosition).Ease(EaseType.EaseOutBack));
    }

    void SendResetTableOut()
    {
        HOTween.To(ResetTable.transform, .5f, new TweenParms().Prop("position", TableOutPosition).Ease(EaseType.EaseInBack));
    }

    public void OnResetTableButtonClicked()
    {
        StartCoroutine(OnResetTableButtonClickedCO());
    }

    void ResetAllStuff()
    {
        // This re-reads the prefs rather than writing zeros, so the same refresh serves both the
        // confirm path, where MenuButton has already cleared the prefs, and the not-now path,
        // where the values are unchanged.
        Scorered.Text = string.Format("{0}", PlayerPrefs.GetInt("SCORE", 0));
        Scoreblack.Text = string.Format("{0}", PlayerPrefs.GetInt("SCORE", 0));
        Tapswhite.Text = string.Format("TOTAL TAPS-{0}", PlayerPrefs.GetInt("TAPS", 0));
        Tapsblack.Text = string.Format("TOTAL TAPS-{0}", PlayerPrefs.GetInt("TAPS", 0));
        Comboswhite.Text = string.Format("COMBOS MADE-{0}", PlayerPrefs.GetInt("COMBOS", 0));
        Combosblack.Text = string.Format("COMBOS MADE-{0}", PlayerPrefs.GetInt("COMBOS", 0));
    }

    IEnumerator OnResetTableButtonClickedCO()
    {
        // The labels are refreshed before the reset panel slides out, so the high-score and stats
        // panels show the current values the next time they open.
        ResetAllStuff();

	    
        IsMenuButtonClickable = false;
        SendResetTableOut();
        yield return new WaitForSeconds(.5f);
        sendInMenuButton();
        yield return new WaitForSeconds(1.2f);
        IsMenuButtonClickable = true;
    }
    public void OnHelpButtonClicked()
    {
        StartCoroutine(OnHelpButtonClickedCO());
    }
    /// <summary>
    /// Help opens with the same timing as the other panels.
    /// </summary>
    IEnumerator OnHelpButtonClickedCO()
    {
        IsMenuButtonClickable = false;
        SendMenuButtonOut();
        yield return new WaitForSeconds(1.2f);
        SendHelpScreenIn();
        yield return new WaitForSeconds(.5f);
        IsMenuButtonClickable = true;
    }

    void SendHelpScreenIn()
    {
        // Help uses the shared panel positions, so it lands at the world origin like the tables.
        HOTween.To(HelpScreen.transform, .5f, new TweenParms().Prop("position", TableInPosition).Ease(EaseType.EaseOutBack));
    }

    public void OnHelpScreenClick()
    {
        // Help is closed by tapping the help screen itself rather than an OK button, but uses the
        // same close timing.
        StartCoroutine(OnHelpScreenClickCO());
    }
    IEnumerator OnHelpScreenClickCO()
    {
        IsMenuButtonClickable = false;
        SendHelpScreenOut();
        yield return new WaitForSeconds(.5f);
        sendInMenuButton();
        yield return new WaitForSeconds(1.2f);
        IsMenuButtonClickable = true;
    }

    void SendHelpScreenOut()
    {
        // The help screen leaves to TableOutPosition with the same 0.5 s tween as the tables,
        // which matches the 0.5 s wait in OnHelpScreenClickCO.
        HOTween.To(HelpScreen.transform, .5f, new TweenParms().Prop("position", TableOutPosition).Ease(EaseType.EaseInBack));
    }
}
