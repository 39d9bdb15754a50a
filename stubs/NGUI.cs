// Stand-in for NGUI's widgets: a slider's value and a label's text, which the host reads.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
