using AC;
using UnityEngine;

// Fades the sprites it holds in or out together.
public class MultiSpriteFader : MonoBehaviour
{
	public SpriteRenderer[] sprites;
	float[] fromAlphas = new float[0];
	float toAlpha, fadeStart, fadeTime;

	// A negative startAlpha fades from where the sprites are.
	public void Fade (FadeType fadeType, float timeToFade, float startAlpha)
	{
		fromAlphas = System.Array.ConvertAll (sprites, sprite => startAlpha < 0f ? sprite.color.a : startAlpha);
		toAlpha = (fadeType == FadeType.fadeIn) ? 1f : 0f;
		fadeStart = Time.time;
		fadeTime = timeToFade;
		Update ();
	}

	void Update ()
	{
		float progress = (fadeTime > 0f) ? (Time.time - fadeStart) / fadeTime : 1f;
		for (int i = 0; i < fromAlphas.Length; i++)
		{
			Color color = sprites[i].color;
			color.a = Mathf.Lerp (fromAlphas[i], toAlpha, progress);
			sprites[i].color = color;
		}
	}
}
