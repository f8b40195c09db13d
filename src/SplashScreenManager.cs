/*
 * Runs the splash screen. Awake initializes Unity Ads when supported, keeps the screen awake,
 * spreads nine title objects across the view in two alternating rows and tweens the logo up into
 * place. A coroutine then waits four seconds and switches to scene 1 with a triangle-slice
 * transition using a random number of divisions.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenManager : MonoBehaviour {

    public GameObject SYellow, TRed, AYellow1, RRed, BYellow, LRed, AYellow2, SRed, TYellow, LOGO;

	// Use this for initialization
	public void Awake () {
        InitializeUnityAds();

        // This is a global screen setting, so it stays in effect after this scene ends.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        float topYPos = 7f, bottomYPos = 6f;
        // Viewport x from .09 to .9 maps across the camera width; the yellow objects sit at y 7
        // and the red ones at y 6, alternating along the row.
        SYellow.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.09f, 0, 0)).x, topYPos, 2f);
        TRed.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.19f, 0, 0)).x, bottomYPos, 2f);
        AYellow1.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.30f, 0, 0)).x, topYPos, 2f);
        RRed.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.41f, 0, 0)).x, bottomYPos, 2f);
        BYellow.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.54f, 0, 0)).x, topYPos, 2f);
        LRed.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.63f, 0, 0)).x, bottomYPos, 2f);
        AYellow2.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.72f, 0, 0)).x, topYPos, 2f);
        SRed.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.82f, 0, 0)).x, bottomYPos, 2f);
        TYellow.transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(.9f, 0, 0)).x, topYPos, 2f);

        // The logo starts below the view, and the tween moves it to the origin over 0.9 seconds,
        // overshooting slightly before settling.
        LOGO.transform.position = new Vector3(0, -10f, 0);

        Holoville.HOTween.HOTween.To(LOGO.transform, .9f, new Holoville.HOTween.TweenParms().Prop("position", new Vector3(0, 0,0)).Ease(Holoville.HOTween.EaseType.EaseOutBack));

        StartCoroutine(GoToMenuCO());
	}

    IEnumerator GoToMenuCO()
    {
        yield return new WaitForSeconds(4f);

        // Integer Random.Range excludes its upper bound, so divisions is 2 to 9.
        var slices = new Prime31.TransitionKit.TriangleSlicesTransition { nextScene = 1, divisions = Random.Range(2, 10) };
        Prime31.TransitionKit.TransitionKit.instance.transitionWithDelegate(slices);
    }

    void InitializeUnityAds()
    {
        Debug.Log("UNITY ADS INITIALIZED");
        // Skips initialization when ads are unsupported or already initialized, so loading this
        // scene again does not initialize twice.
        if (UnityEngine.Advertisements.Advertisement.isSupported && !UnityEngine.Advertisements.Advertisement.isInitialized)        
        {
            UnityEngine.Advertisements.Advertisement.allowPrecache = true;
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", /*testMode:*/ false);
        }
    }
}
