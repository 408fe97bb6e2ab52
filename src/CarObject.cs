/*
 * Defines a vehicle that can drop off a character, yolcu1, beside itself and hand control to it.
 * Start merges every child collider into one world-space box, whose width later places yolcu1.
 * RefreshGUI pushes the vehicle's mass, top forward speed and drive force into every
 * CarSettingsGUI. dotrigger undoes the seated pose that PlayerPoser.SetPose applies to adam: it
 * clears every IK target and weight, returns adam to adamparent and re-enables its animation
 * script. It then activates yolcu1 and lets physics move it.
 */
using EVP;
using RootMotion.Demos;
using RootMotion.FinalIK;
using System.Reflection;
using UnityEngine;
/// <summary>
/// Base vehicle script, all scripts for each vehicle extend this class.
/// </summary>
[System.Serializable]
public class CarObject : HObject
{
	public GameObject yolcu1;
	[HideInInspector]
	public Transform adam;
	[HideInInspector]
	public Transform adamparent;
	[HideInInspector]
	public Vector3 defadampos;

	Bounds bounds;
	void Start()
	{
		base.Start();
		var cols = GetComponentsInChildren<Collider>();
		// The box starts as a point at the pivot, so the pivot is always inside it.
		bounds = new Bounds(transform.position, Vector3.zero);
		foreach (var col in cols)
		{
			bounds.Encapsulate(col.bounds);
		}
	}
	public override void RefreshGUI()
	{
		foreach (var item in FindObjectsOfType<CarSettingsGUI>())
		{
			item.set(GetComponent<Rigidbody>().mass, GetComponent<VehicleController>().maxSpeedForward, GetComponent<VehicleController>().maxDriveForce);
		}
	}
	[Obfuscation(Exclude = true)]
	public void dotrigger()
	{
		if (yolcu1)
		{
			// When yolcu1 is set, adam must be assigned and carry FullBodyBipedIK, with a
			// HandPoser on both hand bones.
			var ik = adam.GetComponent<FullBodyBipedIK>();
			ik.transform.position = defadampos;
			ik.solver.bodyEffector.target = null;
			ik.solver.bodyEffector.positionWeight = 0;
			ik.solver.leftFootEffector.target = null;
			ik.solver.leftFootEffector.positionWeight = 0;
			ik.solver.rightFootEffector.target = null;
			ik.solver.rightFootEffector.positionWeight = 0;
			ik.solver.rightHandEffector.target = null;
			ik.solver.rightHandEffector.positionWeight = 0;
			ik.solver.rightHandEffector.rotationWeight = 0;
			ik.solver.leftHandEffector.target = null;
			ik.solver.leftHandEffector.positionWeight = 0;
			ik.solver.leftHandEffector.rotationWeight = 0;
			ik.references.leftHand.GetComponent<HandPoser>().poseRoot = null;
			ik.references.leftHand.GetComponent<HandPoser>().weight = 0;
			ik.references.rightHand.GetComponent<HandPoser>().poseRoot = null;
			ik.references.rightHand.GetComponent<HandPoser>().weight = 0;
			adam.parent = adamparent;
			if (ik.GetComponent<CharacterAnimationBase>())
			{
				ik.GetComponent<CharacterAnimationBase>().enabled = true;
			}
			// The drop point lies half of the box's half-width along the car's left side. For
			// extents.x = 1, that is 0.5 units left of the pivot.
			yolcu1.transform.position = transform.position - transform.right * bounds.extents.x * 0.5f;
			yolcu1.SetActive(true);
			yolcu1.GetComponent<Rigidbody>().isKinematic = false;
			foreach (Transform item in yolcu1.transform)
			{
				// Turns each direct child to face the same way as yolcu1.
				item.forward = yolcu1.transform.forward;
			}
			GTAManager.instance.SetVehicle(yolcu1.GetComponent<HObject>());
		}
	}
}
