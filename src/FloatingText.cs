/*
 * Draws a text label centred on a world point with immediate-mode GUI, styled from the GameSkin
 * resource. Show builds the host object. One overload converts a fixed point to screen space once;
 * the other keeps a Transform and camera so OnGUI follows the target every frame.
 */
using UnityEngine;

public class FloatingText : MonoBehaviour {
	private Camera _cam;
	private Transform _transform;
	private bool _ismovable;
	private Vector3 _pos;
	private Rect _myrect;
	private GUIContent _content;
	private float native_width = 800;
	private float native_height = 1280;
	static readonly GUISkin Skin = Resources.Load<GUISkin>("GameSkin"); 

    public static FloatingText Show(string text,string style, Vector3 position,Camera mycamera) {
        var go = new GameObject("FloatingText");
		FloatingText floatingText = go.AddComponent<FloatingText>();
		floatingText._content = new GUIContent (text);
		floatingText.Style = Skin.GetStyle(style);
		// Converted only once, so moving the camera later leaves this label where it is on screen.
		floatingText._pos = mycamera.WorldToScreenPoint(position);
        return floatingText;
    }

	public static FloatingText Show(string text,string style, Transform position,Camera mycamera) {
		var go = new GameObject("FloatingText");
		FloatingText floatingText = go.AddComponent<FloatingText>();
		floatingText._content = new GUIContent (text);
		floatingText.Style = Skin.GetStyle(style);
		floatingText._transform = position;
		floatingText._ismovable = true;
		floatingText._cam = mycamera;
		return floatingText;
	}

    public GUIStyle Style { get; set; }

    public string Text { get { return _content.text; } set { _content.text = value; } }

	public void OnGUI() {
	
		Vector2 sz = Style.CalcSize (_content);
		Rect rect = new Rect ();
		if(_ismovable) {
			Vector3 worldloc = _cam.WorldToScreenPoint(_transform.position);
			// Screen points count y up from the bottom, while GUI rects count from the top, so y
			// is flipped. Half the text size is subtracted to centre the label.
			rect= 
				new Rect(worldloc.x-sz.x/2, 
				                  Screen.height-worldloc.y-sz.y/2, 
				                  sz.x,
				                  sz.y);

		} else {
			rect = new Rect(_pos.x-sz.x/2, 
			                Screen.height-_pos.y-sz.y/2,
			                sz.x,
			                sz.y);
		}
		GUI.Label (rect, _content, Style);
	}
}
