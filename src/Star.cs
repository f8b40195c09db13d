/*
 * A board star with one to four lives, each shown by a colour animation. A mouse tap or a hit from
 * an object tagged "ExplodeStar" takes one life and adds score through LevelManager. When life
 * reaches zero the star spawns a centre explosion and four pooled directional pieces at its
 * position and registers the four with LevelManager. It then returns itself to ObjectPool. Every
 * hit sets LevelManager's CheckForGameEnd flag.
 */
using UnityEngine;

public class Star : MonoBehaviour {

	private Animator _anim;
	public GameObject StarExplosion;
	public GameObject UPExplosion;
	public GameObject RightExplosion;
	public GameObject DownExplosion;
	public GameObject LeftExplosion;

	/// <summary>
	/// Life 1–4 maps to State index life-1 in SetAnimation. Any other value leaves the current
	/// animation untouched.
	/// </summary>
	public int _life = 4;
	/// <summary>
	/// Score values are looked up by the life left after a hit. Shot values are 1.5 times the tap
	/// values for the same life.
	/// </summary>
	private int _tapred = 10;
	private int _tapgreen = 20;
	private int _tapyellow = 30;
	private int _tapblue = 40;
	private int _shootred = 15;
	private int _shootgreen = 30;
	private int _shootyellow = 45;
	private int _shootblue = 60;

	private string[] State = {"Red","Green","Yellow","Blue"};



	public void SetLife(int life)
	{
		_life = life;
	}

	public void Awake () {
		_anim = GetComponent<Animator>();
	}
	
	public void OnEnable () {
		SetAnimation();
	}
	
	/// <summary>
	/// Plays the chosen state on layer 0 from a random normalized start time between 0 and 1.
	/// </summary>
	void SetAnimation () {
		
		switch (_life) {
				case 1:
					_anim.Play(State[0] , 0 , Random.Range(0f,1f));
					break;
				case 2:
					_anim.Play(State[1] , 0 , Random.Range(0f,1f));
					break;
				case 3:
					_anim.Play(State[2] , 0 , Random.Range(0f,1f));
					break;
				case 4:
					_anim.Play(State[3] , 0 , Random.Range(0f,1f));
					break;
				default:
					break;
				}
	}

	public void OnMouseDown () {
		// The life check blocks taps on a star that has already reached zero but is still active.
		if (!LevelManager.Instance.IsStarClickable || _life <= 0)
			return;
		LevelManager.Instance.RemoveTap();
		ManageLifeOfStar(true , null);
	}

	/// <summary>
	/// Runs after the decrement, so a tap on a 4-life star reads life 3 and adds _tapblue (40). A
	/// shot at 2 lives reads 1 and adds _shootgreen (30).
	/// </summary>
	void SetScore (bool isTap) {
		if (isTap)
		{
			switch (_life) {
				case 0:
					LevelManager.Instance.AddScore(_tapred);
					break;
				case 1:
					LevelManager.Instance.AddScore(_tapgreen);
					break;
				case 2:
					LevelManager.Instance.AddScore(_tapyellow);
					break;
				case 3:
					LevelManager.Instance.AddScore(_tapblue);
					break;
			}
		}
		else {
			switch (_life) {
				case 0:
					LevelManager.Instance.AddScore(_shootred);
					break;
				case 1:
					LevelManager.Instance.AddScore(_shootgreen);
					break;
				case 2:
					LevelManager.Instance.AddScore(_shootyellow);
					break;
				case 3:
					LevelManager.Instance.AddScore(_shootblue);
					break;
			}
		}
	}
	
	void ManageLifeOfStar (bool isTap , GameObject other) {
		// Must come before SetScore, which is keyed by the remaining life.
		_life--;			
		
		SetScore(isTap);
		if (isTap)
			LevelManager.Instance.AddTaps();
		
		// The centre explosion is placed but not added to _explodestarinscene; only the four
		// directional pieces are added.
		if (_life == 0) {
			
			GameObject go = ObjectPool.current.GetObject(StarExplosion);
			LevelManager.Instance.PlayBlastSound();
			go.transform.position = transform.position;

			GameObject go1 = ObjectPool.current.GetObject(UPExplosion);
			GameObject go2 = ObjectPool.current.GetObject(RightExplosion);
			GameObject go3 = ObjectPool.current.GetObject(DownExplosion);
			GameObject go4 = ObjectPool.current.GetObject(LeftExplosion);

			go1.transform.position = transform.position;
			go3.transform.position = transform.position;
			go2.transform.position = transform.position;
			go4.transform.position = transform.position;

			go.SetActive(true);
			go1.SetActive(true);
			go2.SetActive(true);
			go3.SetActive(true);
			go4.SetActive(true);

			LevelManager.Instance._explodestarinscene.Add(go1);
			LevelManager.Instance._explodestarinscene.Add(go2);
			LevelManager.Instance._explodestarinscene.Add(go3);
			LevelManager.Instance._explodestarinscene.Add(go4);

			// other is the piece that hit this star. Finishing a star with a hit also counts as a
			// combo.
			if (other != null) {
				ObjectPool.current.PoolObject(other);
				LevelManager.Instance.AddCombos();
				LevelManager.Instance.PlayComboSound();
			}
			LevelManager.Instance.CheckForGameEnd = true;
			// Pools itself last, after all spawning and bookkeeping.
			ObjectPool.current.PoolObject(gameObject);
		}
		else {
			if (other != null) {
				ObjectPool.current.PoolObject(other);
			}
			LevelManager.Instance.CheckForGameEnd = true;
			SetAnimation();
		}
	}

	public void OnTriggerEnter2D(Collider2D other) {
		// Non-matching tags and stars already at zero life are ignored.
		if (other.tag != "ExplodeStar" || _life <= 0)
			return;

		ManageLifeOfStar(false, other.gameObject);
		
		
	}


}
