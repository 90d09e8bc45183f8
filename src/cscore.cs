/*
 * Shows Global.current_score as up to eight digit sprites, with num supplying one texture per
 * digit 0–9. The w objects hold the ten-millions through ten-thousands places and the plain ones
 * the thousands through ones; leading-zero places are hidden, and the ones place is never hidden,
 * so a score of 0 still reads 0.
 */
using UnityEngine;

public class cscore : MonoBehaviour {
	public Texture[] num;
	public GameObject cscore1;
	public GameObject cscore2;
	public GameObject cscore3;
	public GameObject cscore4;
	public GameObject cscore1w;
	public GameObject cscore2w;
	public GameObject cscore3w;
	public GameObject cscore4w;
	/// <summary>
	/// Last score drawn; OnEnable sets it to -1 so the first Update after enabling redraws.
	/// </summary>
	private int s = -1;
	void OnEnable () {
		s = -1;
	}
	void Update () {
		if(s != Global.current_score){
			s = Global.current_score;
			if(Global.current_score < 10000000){
				cscore1w.active = false;
			}
			else cscore1w.active = true;
			if(Global.current_score < 1000000){
				cscore2w.active = false;
			}
			else cscore2w.active = true;
			if(Global.current_score < 100000){
				cscore3w.active = false;
			}
			else cscore3w.active = true;
			if(Global.current_score < 10000){
				cscore4w.active = false;
			}
			else cscore4w.active = true;
			if(Global.current_score < 1000){
				cscore1.active = false;
			}
			else cscore1.active = true;
			if(Global.current_score < 100){
				cscore2.active = false;
			}
			else cscore2.active = true;
			if(Global.current_score < 10){
				cscore3.active = false;
			}
			else cscore3.active = true;
			// For 4051: thousands shows 4, hundreds 0, tens 5, ones 1, and every w digit is
			// hidden.
			cscore1w.guiTexture.texture = num[(Global.current_score / 10000000) % 10];
			cscore2w.guiTexture.texture = num[(Global.current_score /   1000000) % 10];
			cscore3w.guiTexture.texture = num[(Global.current_score /    100000) % 10];
			cscore4w.guiTexture.texture = num[(Global.current_score /     10000) % 10];
			cscore1.guiTexture.texture = num[(Global.current_score /      1000) % 10];
			cscore2.guiTexture.texture = num[(Global.current_score /       100) % 10];
			cscore3.guiTexture.texture = num[(Global.current_score /        10) % 10];
			cscore4.guiTexture.texture = num[(Global.current_score /         1) % 10];
		}
		
	}
}
