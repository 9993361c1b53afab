/*
 * Displays shot charge on a UI Image: power from 100 to 200 is shifted down by 100, so 150 gives a
 * half fill and a colour midway between red and green.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerBar : MonoBehaviour
{
    private Image powerBar;
    private Color blue = new Color(0, 0.009f, 0.7f);
    private Color darkgreen = new Color(0, 230 / 255f, 17 / 255f);
    public static PowerBar _pb;
	void Awake()
    {
        _pb = this;
        powerBar = GetComponent<Image>();
    }


    public void UpdatePower(float power)
    {
        // Color.Lerp clamps its fraction, so power outside 100 to 200 shows pure red or pure
        // green.
        power -= 100;
        float powerFraction = 0.01f * power;
        powerBar.fillAmount = powerFraction;
        ColorLerp(power);
    }

    void Start()
    {

    }

    void Update()
    {

    }


    private void ColorLerp(float power)
    {
        float powerFraction = 0.01f * power;

        powerBar.color = Color.Lerp(Color.red, darkgreen, powerFraction);

    }
}
