using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

/// <summary>
/// Runs the game scene: lays out the level at LEVEL, keeps taps, score and combos in PlayerPrefs,
/// and slides in a board when the level is cleared or failed.
/// </summary>
public class LevelManager : MonoBehaviour {

	private const int GRIDSIZE = 6;

	public GameObject StarPrefab;
	public AudioSource BlastSound;
	public AudioSource ComboSound;
	public Transform LevelText;
	public Transform TapsText;
	public Transform ScoreText;
	public GameObject LevelCompleteBoard;
	public GameObject RateUsBoard;
	public GameObject LevelSkipBoard;
	public GameObject LevelFailedBoard;
	public GameObject QuitDialog;

	public static LevelManager Instance { get; private set; }
	public bool IsStarClickable { get; set; }
	/// <summary>
	/// True once the board in view may be pressed; each board button clears it before acting.
	/// </summary>
	public bool ClickBoardButton { get; set; }
	/// <summary>
	/// Set by a star on every hit; the level is judged once no shot is left in flight.
	/// </summary>
	public bool CheckForGameEnd { get; set; }
	public List<GameObject> _explodestarinscene = new List<GameObject>();

	private List<GameObject> _stars = new List<GameObject>();
	private int _tapsleft;
	private FloatingText _tapstext;
	private FloatingText _scoretext;
	private bool _clickablebeforequit;
	private bool _boardbeforequit;
	private Vector3 _boardin = new Vector3(0, 0, -1);
	private Vector3 _boardout = new Vector3(-8, 0, -1);

	public void Awake () {
		Instance = this;
		List<XMLParsing.Level> levels = new XMLParsing(GRIDSIZE, GRIDSIZE).Levels;
		// LEVEL counts the levels cleared or skipped, so play wraps round after the last one.
		XMLParsing.Level level = levels[PlayerPrefs.GetInt("LEVEL", 0) % levels.Count];
		if (level.id > PlayerPrefs.GetInt("TOTALLEVEL", 0))
			PlayerPrefs.SetInt("TOTALLEVEL", level.id);

		GridPositionGenerator grid = new GridPositionGenerator();
		grid.GenerateGridPosition(.1f, Camera.main, GRIDSIZE, GRIDSIZE);
		for (int r = 0; r < GRIDSIZE; r++) {
			for (int c = 0; c < GRIDSIZE; c++) {
				if (level.matrix[r, c] == 0)
					continue;
				GridPositionGenerator.GridOneElementPosition pos = grid.StarPosition[r * GRIDSIZE + c];
				GameObject star = ObjectPool.current.GetObject(StarPrefab);
				star.transform.position = new Vector3(pos.x, pos.y, 0);
				star.GetComponent<Star>().SetLife(level.matrix[r, c]);
				star.SetActive(true);
				_stars.Add(star);
			}
		}
		_tapsleft = level.tap;

		FloatingText.Show(string.Format("LEVEL-{0}", level.id), "TapsLeftWhite", LevelText, Camera.main);
		_tapstext = FloatingText.Show("", "TapsLeftWhite", TapsText, Camera.main);
		_scoretext = FloatingText.Show("", "ScoreTextBlack", ScoreText, Camera.main);
		UpdateHud();
		IsStarClickable = true;
	}

	void UpdateHud () {
		_tapstext.Text = string.Format("TAPS LEFT-{0}", _tapsleft);
		_scoretext.Text = string.Format("SCORE-{0}", PlayerPrefs.GetInt("SCORE", 0));
	}

	public void RemoveTap () {
		_tapsleft--;
		// With no tap left the stars wait for the level to be judged.
		if (_tapsleft <= 0)
			IsStarClickable = false;
		UpdateHud();
	}

	public void AddScore (int score) {
		int total = PlayerPrefs.GetInt("SCORE", 0) + score;
		PlayerPrefs.SetInt("SCORE", total);
		if (total > PlayerPrefs.GetInt("HIGHSCORE", 0))
			PlayerPrefs.SetInt("HIGHSCORE", total);
		UpdateHud();
	}

	public void AddTaps () {
		Count("TAPS");
		Count("TOTALTAPS");
	}

	public void AddCombos () {
		Count("COMBOS");
		Count("TOTALCOMBOS");
	}

	void Count (string key) {
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
	}

	public void PlayBlastSound () {
		PlaySound(BlastSound);
	}

	public void PlayComboSound () {
		PlaySound(ComboSound);
	}

	void PlaySound (AudioSource sound) {
		if (PlayerPrefs.GetInt("SOUND", 1) == 1)
			sound.Play();
	}

	public void Update () {
		if (!CheckForGameEnd)
			return;
		foreach (GameObject shot in _explodestarinscene)
			if (shot.activeSelf)
				return;
		CheckForGameEnd = false;
		_explodestarinscene.Clear();
		if (!_stars.Exists(star => star.activeSelf))
			LevelCleared();
		else if (_tapsleft <= 0)
			StartCoroutine(SendBoardInCO(LevelSkipBoard));
	}

	void LevelCleared () {
		IsStarClickable = false;
		int cleared = PlayerPrefs.GetInt("LEVEL", 0) + 1;
		PlayerPrefs.SetInt("LEVEL", cleared);
		// Every fifth level asks for a rating until OK has been pressed once.
		if (cleared % 5 == 0 && PlayerPrefs.GetInt("RATEUS", 0) == 0)
			StartCoroutine(SendBoardInCO(RateUsBoard));
		else
			StartCoroutine(SendBoardInCO(LevelCompleteBoard));
	}

	IEnumerator SendBoardInCO (GameObject board) {
		HOTween.To(board.transform, .5f, new TweenParms().Prop("position", _boardin).Ease(EaseType.EaseOutBack));
		yield return new WaitForSeconds(.5f);
		ClickBoardButton = true;
	}

	IEnumerator SwapBoardCO (GameObject from, GameObject to) {
		HOTween.To(from.transform, .5f, new TweenParms().Prop("position", _boardout).Ease(EaseType.EaseInBack));
		yield return new WaitForSeconds(.5f);
		StartCoroutine(SendBoardInCO(to));
	}

	public void NextLevelClicked () {
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Restart1 () {
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Restart2 () {
		Application.LoadLevel(Application.loadedLevel);
	}

	public void OnClickSkipOKButton () {
		PlayerPrefs.SetInt("LEVEL", PlayerPrefs.GetInt("LEVEL", 0) + 1);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void OnClickSkipNotNow () {
		StartCoroutine(SwapBoardCO(LevelSkipBoard, LevelFailedBoard));
	}

	public void OnClickRateUsOkButton () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.StarBlast.game");
		PlayerPrefs.SetInt("RATEUS", 1);
		StartCoroutine(SwapBoardCO(RateUsBoard, LevelCompleteBoard));
	}

	public void OnClickRateUsNotNowButton () {
		StartCoroutine(SwapBoardCO(RateUsBoard, LevelCompleteBoard));
	}

	/// <summary>
	/// The game is paused (timeScale 0), so the dialog is placed at once rather than tweened.
	/// </summary>
	public void SendQuitDialogBoxIn () {
		if (Time.timeScale == 0)
			return;
		_clickablebeforequit = IsStarClickable;
		_boardbeforequit = ClickBoardButton;
		Time.timeScale = 0;
		QuitDialog.transform.position = new Vector3(0, 0, QuitDialog.transform.position.z);
		IsStarClickable = false;
		ClickBoardButton = true;
	}

	public void SendQuitDialogBoxOut () {
		Time.timeScale = 1;
		QuitDialog.transform.position = new Vector3(_boardout.x, 0, QuitDialog.transform.position.z);
		IsStarClickable = _clickablebeforequit;
		ClickBoardButton = _boardbeforequit;
	}
}
