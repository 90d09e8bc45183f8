/*
 * Hides the parts of a scrolling achievement list that leave the visible band. A text shows only
 * while its y lies between -0.2 and 1.2. A texture shows while its inset edges, turned into
 * viewport units, overlap the band from -0.01 to 1.1.
 */
using UnityEngine;

public class achieveHide : MonoBehaviour {
	
	private GUITexture _guiTexture;
	private GUIText _guiText;
	
	private Transform _transform;
	
	public bool inGame = false;
	
	// Use this for initialization
	void Start () {
		_guiText = guiText;
		_guiTexture = guiTexture;
		_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (_guiText)
		{
			if (_transform.position.y > -0.2f && _transform.position.y < 1.2f)
			{
				_guiText.enabled = true;
			}
			else
			{
				_guiText.enabled = false;
			}
		}
		else
		{
			// Pixel insets are divided by a share of the screen height, larger in game than in
			// menus, to give viewport units.
			float screenHeight = inGame ? 0.70675f : 0.58625f;
			float y1 = (_transform.position.y+_guiTexture.pixelInset.yMax/(Screen.height*screenHeight));
			float y2 = (_transform.position.y+_guiTexture.pixelInset.yMin/(Screen.height*screenHeight));
			if (y1 > -0.01f && y2 < 1.1f)
			{
				_guiTexture.enabled = true;
			}
			else
			{
				_guiTexture.enabled = false;
			}
		}
	}
}
