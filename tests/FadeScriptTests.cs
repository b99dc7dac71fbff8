/*
 * Checks FadeScript against the two-material object from Example.Create by stepping LateUpdate at
 * 0.125 s, so speed 2 gives 0.25 alpha per frame.
 */
using UnityEngine;
using Xunit;

public class FadeScriptTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a fresh object.
	/// </summary>
	private FadeScript fade = Example.Create();

	private Material[] Frames(int count)
	{
		Time.deltaTime = 0.125f;
		for (int frame = 0; frame < count; frame++) {
			fade.gameObject.SendMessage ("LateUpdate");
		}
		return fade.GetComponent<Renderer>().materials;
	}

	[Fact]
	public void FadeOutEndsAtZeroKeepingTransparentShader()
	{
		fade.FadeOut();
		// One frame takes alpha from 1 to 0.75; four more reach 0.
		Assert.Equal (0.75f, Frames (1)[0].color.a);
		Assert.All (Frames (4), material => {
			Assert.Equal (0, material.color.a);
			Assert.Same (fade.transparentShader, material.shader);
		});
	}

	[Fact]
	public void FadeInAfterFadeOutEndsAtOneWithOriginalShaders()
	{
		fade.FadeOut();
		Frames (4);
		fade.FadeIn();
		// Three frames bring alpha back to 0.75, so the transparent shader is still expected.
		Assert.Same (fade.transparentShader, Frames (3)[0].shader);
		Material[] materials = Frames (1);
		Assert.Equal (1, materials[0].color.a);
		Assert.Equal ("Unlit/Texture", materials[1].shader.name);
	}

	[Fact]
	public void FadeInstantRestoresAlphaOnlyWhereColorExists()
	{
		Material[] materials = fade.GetComponent<Renderer>().materials;
		fade.FadeInstant (true);
		Assert.All (materials, material => Assert.Equal (0, material.color.a));
		Assert.Same (fade.transparentShader, materials[1].shader);
		fade.FadeIn();
		fade.FadeInstant (false);
		Frames (1);
		Assert.Equal (1, materials[0].color.a);
		// The second material's original shader lacks _Color, so its alpha is expected to stay 0.
		Assert.Equal (0, materials[1].color.a);
		Assert.Equal ("Unlit/Texture", materials[1].shader.name);
	}

	[Fact]
	public void CallsWithoutRendererReturnQuietly()
	{
		FadeScript bare = new GameObject().AddComponent<FadeScript>();
		Assert.Null (Record.Exception (() => {
			bare.FadeOut();
			bare.FadeInstant (true);
			bare.gameObject.SendMessage ("LateUpdate");
		}));
	}
}
