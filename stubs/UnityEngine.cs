// Stand-in for the Unity engine: only the members this project uses.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		private List<Component> components = new List<Component>();

		/// <summary>
		/// Unlike Unity, this AddComponent never calls Awake.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find (component => component is T) as T;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components) {
				component.GetType().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Unlike Unity's copying getter, this is a field holding the same materials for every
		/// read.
		/// </summary>
		public Material[] materials;
	}

	public class Shader
	{
		private static List<Shader> loaded = new List<Shader>();
		public string name;
		public string[] properties;

		public Shader(string name, params string[] properties)
		{
			this.name = name;
			this.properties = properties;
			loaded.Add (this);
		}

		public static Shader Find(string name)
		{
			return loaded.Find (shader => shader.name == name);
		}
	}

	public class Material
	{
		public Shader shader;
		public Color color = new Color (1, 1, 1, 1);

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public bool HasProperty(string name)
		{
			return Array.IndexOf (shader.properties, name) >= 0;
		}
	}

	public struct Color(float r, float g, float b, float a)
	{
		public float r = r, g = g, b = b, a = a;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}
}
