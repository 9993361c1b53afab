/*
 * Shows the player's health on a UI Image. Health from 0 to 100 maps to a fill fraction from 0 to
 * 1 and to a colour blended from red toward green, so 50 gives a half bar in a colour halfway
 * between.
 */
using UnityEngine;
using UnityEngine.UI;

public class HP : MonoBehaviour
{
    private Image hp;
    private Color darkgreen = new Color(0, 230 / 255f, 17 / 255f);
    public static HP health;
	void Awake()
    {
        health = this;
        hp = GetComponent<Image>();	
	}

    public void UpdateHealth(float health)
    {
        float healthFraction = 0.01f * health;
        hp.fillAmount = healthFraction;
        ColorLerp(health);
    }
    private void ColorLerp(float health)
    {
        float healthFraction = 0.01f * health;

        hp.color = Color.Lerp(Color.red, darkgreen, healthFraction); 
    }
}
