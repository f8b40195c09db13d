/*
 * Spawns twelve circle sprites and blinks them in an endless loop. Each cycle scatters them across
 * the view and uses HOTween to grow each one to half scale and back to zero, then reschedules
 * itself through Invoke.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CircleManager : MonoBehaviour {

	GameObject[] circles ;
	public Sprite Circle;
	private float _x;

	public void Awake () {
		GameObject g = new GameObject ();
		SpriteRenderer S = g.AddComponent<SpriteRenderer>();
		S.sprite = Circle;
		circles = new GameObject[12];
		for (int i = 0; i < 12; i++) {
			circles[i] = Instantiate(g) as GameObject;
			circles[i].transform.localScale = new Vector3(0f, 0f, 0f);
		}
		Destroy (g);
		// Half the visible world width of the orthographic camera; it bounds the random x of each
		// circle.
		_x = Camera.main.aspect * Camera.main.orthographicSize;
		BlinkStar ();
	}

	private void BlinkStar () {
		for (int i = 0; i < 12; i++) {
			circles[i].transform.position = new Vector3(Random.Range(-_x, _x), getY(i), 9);
			circles[i].transform.localScale = new Vector3(0f, 0f, 0f);
		}
		for (int i = 0; i < 12; i++) {
			float T = Random.Range(2f, 3f);
			HOTween.To(circles[i].transform, T, new TweenParms().Prop("localScale", new Vector3(0.5f, 0.5f, 1f)));
			// The shrink starts one second after the grow ends and finishes by 2T+1, which is at
			// most 7 seconds, before the next cycle repositions the circles.
			HOTween.To(circles[i].transform, T, new TweenParms().Prop("localScale", new Vector3(0f, 0f, 0f)).Delay(T + 1f));
		}
		Invoke ("BlinkStar", Random.Range(7f, 8f));
	}

	private float getY(int i) {
		float Height = Screen.height / 6f ;
		// Because i / 2 is integer division, circles pair up per sixth of the screen height: on a
		// 1200 px screen, i = 5 gives 100 + 200 × 2 = 500 px.
		return Camera.main.ScreenToWorldPoint(new Vector3(0,  Height / 2 + Height * (i / 2 ))).y; 
	}
}
