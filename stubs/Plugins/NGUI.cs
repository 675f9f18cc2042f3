// Stand-in for the NGUI widgets the scripts use: a label's text and colour, and a slider's value.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color;
}

public class UISlider : MonoBehaviour {
	public float value;
}
