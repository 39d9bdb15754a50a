/*
 * Keeps a skin index, applies the matching material from each of four arrays to the four player
 * objects, and stores the index in the "skin" preference before loading the game scene.
 */
using UnityEngine;

public class SetSkin : MonoBehaviour {

	public Material[] playermat;
	public Material[] playermat2;
	public Material[] playermat3;
	public Material[] playermat4;
	public GameObject[] playerob;
	private  int nowskin;
	// Use this for initialization
	void Start () {
		// An unset key gives 0, the first skin.
		nowskin = PlayerPrefs.GetInt ("skin");
		SetSkin_go ();
	}
	void SetSkin_go()
	{
		playerob [0].renderer.material = playermat [nowskin];
		playerob [1].renderer.material = playermat2 [nowskin];
		playerob [2].renderer.material = playermat3 [nowskin];
		playerob [3].renderer.material = playermat4 [nowskin];
	}
	void toright()
	{
		// The upper bound comes only from playermat, so the other three arrays must hold at least
		// as many materials.
		if (nowskin < playermat.Length-1) {
				nowskin++;
				SetSkin_go();
				}
		}
	void toleft()
	{
		if (nowskin > 0) {
			nowskin--;
			SetSkin_go ();
						}
		}
	void togame()
	{
		PlayerPrefs.SetInt ("skin", nowskin);
		Application.LoadLevel ("Loading_togame");
		}
}
