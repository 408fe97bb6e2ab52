// Stand-in for the rest of UnityEngine that the scripts use: meshes and materials, the components
// that only hold values (Camera, Canvas, LensFlare, ParticleSystem, AudioSource), and the static
// services Time, Debug (prints to standard output), PlayerPrefs (kept in memory for the run),
// Application (prints the address it would open) and Input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Bounds bounds
		{
			get
			{
				var b = new Bounds(vertices.FirstOrDefault(), Vector3.zero);
				foreach (Vector3 v in vertices)
					b.Encapsulate(v);
				return b;
			}
		}
		/// <summary>Joins the meshes, each moved by its matrix; only vertices are kept, so submeshes
		/// are not told apart.</summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			vertices = combine.SelectMany(c => c.mesh.vertices.Select(c.transform.MultiplyPoint3x4)).ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name + " (Instance)"; color = source.color; }
	}

	public class MeshRenderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		Material[] own;
		/// <summary>The renderer's own copies of its shared materials, made on first use.</summary>
		public Material[] materials
		{
			get { return own ?? (own = sharedMaterials.Select(m => new Material(m)).ToArray()); }
			set { own = value; }
		}
		public Material material => materials[0];
		public Material sharedMaterial => sharedMaterials[0];
	}

	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class LensFlare : Behaviour { public float brightness = 1; }
	public class AudioSource : Behaviour { public bool loop; public float pitch = 1; }
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => 0.02f;
		public static float fixedDeltaTime => 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Input
	{
		public static float GetAxis(string axisName) => CrossPlatformInputManager.GetAxis(axisName);
	}

	public enum KeyCode { None, E, Q }
}
