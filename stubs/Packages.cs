// Stand-ins for the asset packages that the scripts use, fields and calls only: EVP (the vehicle
// physics), RootMotion's FinalIK and its demo character, the standard assets' cross-platform input,
// cameras and waypoint utilities, and the traffic package's TSTrafficAI and TSNavigation.
using System.Collections.Generic;
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float throttleInput, brakeInput, steerInput;
		public float maxSpeedForward = 27.78f, maxDriveForce = 2000, nitro = 1;
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		public bool active = true;
		public void setdisabled() { active = false; }
	}

	public class VehicleViewConfig : MonoBehaviour
	{
		public float viewDistance = 10, viewHeight = 3.5f;
		public Transform[] fixedpositions = new Transform[0];
	}
}

namespace RootMotion.FinalIK
{
	public class IKEffector
	{
		public Transform target;
		public float positionWeight, rotationWeight;
	}

	public class IKSolverFullBodyBiped
	{
		public IKEffector bodyEffector = new IKEffector(), leftFootEffector = new IKEffector(), rightFootEffector = new IKEffector(),
			leftHandEffector = new IKEffector(), rightHandEffector = new IKEffector();
	}

	public class BipedReferences { public Transform leftHand, rightHand; }

	public class FullBodyBipedIK : MonoBehaviour
	{
		public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();
		public BipedReferences references = new BipedReferences();
	}

	public class HandPoser : MonoBehaviour
	{
		public Transform poseRoot;
		public float weight;
	}
}

namespace RootMotion.Demos
{
	public class CharacterAnimationBase : MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>Buttons and axes set by the player's side (the example, the tests); a button's down
	/// and up last one frame.</summary>
	public static class CrossPlatformInputManager
	{
		static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static void SetButtonDown(string name) { down.Add(name); }
		public static void SetButtonUp(string name) { up.Add(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetKey(KeyCode key, bool pressed) { if (pressed) keys.Add(key); else keys.Remove(key); }

		public static bool GetButtonDown(string name) => down.Contains(name);
		public static bool GetButtonUp(string name) => up.Contains(name);
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static bool GetKey(KeyCode key) => keys.Contains(key);

		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Clear() { EndFrame(); axes.Clear(); keys.Clear(); }
	}
}

namespace UnityStandardAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		public Transform Target;
		public float Distance, followheight;
	}
}

namespace UnityStandardAssets.Utility
{
	/// <summary>A closed circuit through its children, in order.</summary>
	public class WaypointCircuit : MonoBehaviour
	{
		public float Length
		{
			get
			{
				float length = 0;
				for (int i = 0; i < transform.childCount; i++)
					length += Vector3.Distance(transform.GetChild(i).position, transform.GetChild((i + 1) % transform.childCount).position);
				return length;
			}
		}
	}

	/// <summary>Progress grows with the distance its object moves.</summary>
	public class WaypointProgressTracker : MonoBehaviour
	{
		public float progressDistance;
		public int pos;
		Vector3 last;

		void Start() { last = transform.position; }
		void Update()
		{
			progressDistance += Vector3.Distance(last, transform.position);
			last = transform.position;
		}
	}
}

public class TSTrafficAI : MonoBehaviour { }
public class TSNavigation : MonoBehaviour { }
