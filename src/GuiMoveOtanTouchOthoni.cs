/*
 * Each frame combines drag speed from the first touch with the horizontal axis into
 * JSelectCountry.GuiHowFastMoveLR.
 */
using UnityEngine;

[System.Serializable]
public class GuiMoveOtanTouchOthoni : MonoBehaviour
{
	public float x;
	public float y;
	public float x1;
	public object speed;
	public int smooth = 89;
	public float tiltAngle = 30.0f;
	public int tiltAroundY;
	// Use this for initialization
	void Start ()
	{
	x=0;
	x1=0;
	}
	void Update()
	{	if (Input.touches.Length > 0)
		{	if (Input.touches[0].phase == TouchPhase.Moved)
		{
			// While a touch is held but not moving, x keeps its last drag value; it resets to 0
			// only when there are no touches.
			x = (Input.touches[0].deltaPosition.x * Time.deltaTime);
			y = (Input.touches[0].deltaPosition.y * Time.deltaTime);
			
		}
		}
        else x=0;

        // Any positive axis value sets x1 to 4 and any negative value sets -4, whatever the
        // magnitude.
        if (Input.GetAxis("Horizontal") != 0)
        {
            if (Input.GetAxis("Horizontal") > 0)
                x1 = 4;
            if (Input.GetAxis("Horizontal") < 0)
                x1 = -4;
            tiltAroundY = (int)tiltAngle;
        }
        else x1 = 0;

        // Narrow screens halve the touch gain: x = 0.5 with x1 = 4 gives 6.5 below 1200 pixels,
        // and 11 otherwise.
        if (Screen.width < 1200) JSelectCountry.GuiHowFastMoveLR = x * 9 + (x1 * 0.5f);
        else JSelectCountry.GuiHowFastMoveLR = x * 18 + (x1 * 0.5f);
        
	}
}
