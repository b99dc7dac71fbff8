/*
 * Builds a game object whose renderer has two materials, adds a FadeScript with a fading speed of
 * 2, and then prints each material's shader and alpha across twelve simulated frames. The frames
 * use a fixed 0.125 s step, with FadeOut, FadeIn and the two FadeInstant calls made on set frames
 * before that frame's LateUpdate.
 */
using System;
using UnityEngine;

public static class Example
{
	public static FadeScript Create()
	{
		// Kept only for its side effect: the Shader constructor adds it to the list that
		// Shader.Find searches.
		new Shader ("Transparent/Diffuse", "_Color");
		GameObject gameObject = new GameObject();
		// The second shader declares no properties, so HasProperty("_Color") is false for that
		// material.
		gameObject.AddComponent<Renderer>().materials = new[] { new Material (new Shader ("Diffuse", "_Color")), new Material (new Shader ("Unlit/Texture")) };
		FadeScript fade = gameObject.AddComponent<FadeScript>();
		fade.FadingSpeed = 2;
		// Sent only after FadingSpeed is set, since AddComponent here runs no Awake.
		gameObject.SendMessage ("Awake");
		return fade;
	}

	public static void Main()
	{
		FadeScript fade = Create();
		Time.deltaTime = 0.125f;
		for (int frame = 0; frame < 12; frame++) {
			if (frame == 0) {
				Console.WriteLine ("FadeOut()");
				fade.FadeOut();
			} else if (frame == 5) {
				Console.WriteLine ("FadeIn()");
				fade.FadeIn();
			} else if (frame == 10) {
				Console.WriteLine ("FadeInstant(true)");
				fade.FadeInstant (true);
			} else if (frame == 11) {
				Console.WriteLine ("FadeInstant(false)");
				fade.FadeInstant (false);
			}
			fade.gameObject.SendMessage ("LateUpdate");
			string line = "frame " + frame + ":";
			foreach (Material material in fade.GetComponent<Renderer>().materials) {
				line += " | " + material.shader.name + " alpha " + material.color.a;
			}
			Console.WriteLine (line);
		}
	}
}
