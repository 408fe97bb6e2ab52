using RootMotion.Demos;
using RootMotion.FinalIK;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The walking character. Standing in a car's trigger, dotrigger gets in: the reverse of
/// CarObject.dotrigger.
/// </summary>
public class PlayerObject : HObject
{
	/// <summary>
	/// The car whose trigger the walker is standing in, or null.
	/// </summary>
	CarObject car;

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponentInParent<CarObject>())
		{
			car = other.GetComponentInParent<CarObject>();
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Leaving another car's trigger does not clear the car the walker is standing at.
		if (other.GetComponentInParent<CarObject>() == car)
		{
			car = null;
		}
	}
	[Obfuscation(Exclude = true)]
	public void dotrigger()
	{
		if (car)
		{
			var ik = GetComponentInChildren<FullBodyBipedIK>();
			car.yolcu1 = gameObject;
			car.adam = ik.transform;
			// Parent and position are saved on the car so getting out can put the character back.
			car.adamparent = ik.transform.parent;
			car.defadampos = ik.transform.position;
			GetComponent<Rigidbody>().isKinematic = true;
			if (ik.GetComponent<CharacterAnimationBase>())
			{
				ik.GetComponent<CharacterAnimationBase>().enabled = false;
			}
			ik.transform.parent = car.transform;
			car.GetComponentInChildren<PlayerPoser>().SetPose(ik);
			// The character was moved under the car first, so hiding the walker does not hide it.
			gameObject.SetActive(false);
			GTAManager.instance.SetVehicle(car);
		}
	}
}
