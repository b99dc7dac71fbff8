/*
 * Fades the alpha of each material on this object's renderer, either over time or at once. FadeIn
 * and FadeOut set the alpha range, save the original shaders on the first call, and switch every
 * material to the transparent shader. LateUpdate then moves alpha toward the target each frame.
 * Original shaders come back only when a fade in completes or FadeInstant(false) is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class FadeScript : MonoBehaviour
{
	private float StartAlpha;
	public float FadingSpeed = 1;
	
	public Shader transparentShader; //can be any shader using a "_Color" property.
	private float EndAlpha = 1;
	private float Timer;
	private bool FadingOn;
	/// <summary>
	/// Filled only while empty, one shader per material in renderer order, so index i matches the
	/// i-th material when shaders are restored.
	/// </summary>
	private List<Shader> oldShaders = new List<Shader>();
	
	void Awake()
	{
		if (oldShaders == null) {
			oldShaders = new List<Shader>();
		}
		if (transparentShader == null) {
			transparentShader = Shader.Find ("Transparent/Diffuse");
		}
	}
	
	public void FadeOut()
	{
		StartAlpha = 1;
		EndAlpha = 0;
		Fade ();
	}
	
	public void FadeIn()
	{
		StartAlpha = 0;
		EndAlpha = 1;
		
		Fade ();
	}
	
	private void Fade()
	{
		if (GetComponent<Renderer>() == null) {
			return;
		}

		// Restarting the timer lets a new fade begin from StartAlpha even if another fade was
		// running.
		Timer = 0;

		FadingOn = true;
		
		if (oldShaders != null && oldShaders.Count == 0) {
			foreach (Material material in GetComponent<Renderer>().materials) {
				oldShaders.Add (material.shader);
			}
		}
		foreach (Material material in GetComponent<Renderer>().materials) {
			material.shader = transparentShader;
		}
	}
	
	//Call this externally to quickfade out or restore alpha without effect.
	public void FadeInstant(bool fadeOut)
	{
		if (GetComponent<Renderer>() == null) {
			return;
		}

		FadingOn = false;

		if (oldShaders != null && oldShaders.Count == 0) {
			foreach (Material material in GetComponent<Renderer>().materials) {
				oldShaders.Add (material.shader);
			}
		}
	
		if (fadeOut) {
			foreach (Material material in GetComponent<Renderer>().materials) {
				material.shader = transparentShader;
			}
		} else {
			int i = 0;
			foreach (Material material in GetComponent<Renderer>().materials) { 
				Shader shader = oldShaders[i];
				i+=1;
				material.shader = shader;
			}
		}
		
		float alpha = fadeOut ? 0 : 1;
		
		foreach (Material mat in GetComponent<Renderer>().materials) {
			if (!mat.HasProperty("_Color"))
				continue;

			mat.color = new Color (mat.color.r, mat.color.g, mat.color.b, alpha);
		}
	}
	
	void LateUpdate()
	{
		if (!FadingOn)
			return;

		Timer += Time.deltaTime;
		
		bool fadeCompleted = false;
		
		int i = 0;
		foreach (Material mat in GetComponent<Renderer>().materials) { 
			Shader shader = oldShaders[i];
			i+=1;

			// Lerp clamps its third argument to 0..1, so with FadingSpeed 2 alpha reaches EndAlpha
			// after 0.5 seconds.
			mat.color = new Color (mat.color.r, mat.color.g, mat.color.b, Mathf.Lerp (StartAlpha, EndAlpha, Timer * FadingSpeed));

			// Exact equality works because a clamped t of 1 yields EndAlpha itself.
			if (mat.color.a == EndAlpha) {
				fadeCompleted = true;
				
				if (EndAlpha == 1) {
					mat.shader = shader;
				}
			}
		}

		if (fadeCompleted) {
			Timer = 0;
			
			FadingOn = false;
		}
	}
}
