/*
 * Each time the object is enabled, plays the assigned clip at Animation_Speed and stops other
 * animations.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {
	public AnimationClip Animation_Move;
	private  string Animation_Name;
	public float Animation_Speed;
	void OnEnable ()
	{
		Animation_Name = Animation_Move.name;
				animation[Animation_Name].speed = Animation_Speed;

				animation.Play (Animation_Name, PlayMode.StopAll);
		}
}
