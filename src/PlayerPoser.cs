/*
 * Holds five seat transforms that pin a full-body IK character in a pose, as for a seated driver.
 * SetPose moves the character root onto body and gives the body, feet and hands full-weight
 * effector targets. It also points both HandPoser components at the hand targets.
 * CarObject.dotrigger later clears these same settings.
 */
using UnityEngine;
using RootMotion.FinalIK;

public class PlayerPoser:MonoBehaviour
{
	public Transform body;
	public Transform leftfoot;
	public Transform rightfoot;
	public Transform lefthand;
	public Transform righthand;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void SetPose(FullBodyBipedIK ik)
	{
		// The root is moved first, so effectors start close to their targets.
		ik.transform.position = body.position;
		ik.transform.rotation = body.rotation;
		ik.solver.bodyEffector.target = body;
		ik.solver.bodyEffector.positionWeight = 1;
		ik.solver.leftFootEffector.target = leftfoot;
		ik.solver.leftFootEffector.positionWeight = 1;
		ik.solver.rightFootEffector.target = rightfoot;
		ik.solver.rightFootEffector.positionWeight = 1;
		ik.solver.rightHandEffector.target = righthand;
		ik.solver.rightHandEffector.positionWeight = 1;
		ik.solver.rightHandEffector.rotationWeight = 1;
		ik.solver.leftHandEffector.target = lefthand;
		ik.solver.leftHandEffector.positionWeight = 1;
		ik.solver.leftHandEffector.rotationWeight = 1;
		// Both hand bones must carry a HandPoser.
		ik.references.leftHand.GetComponent<HandPoser>().poseRoot = lefthand;
		ik.references.leftHand.GetComponent<HandPoser>().weight = 1;
		ik.references.rightHand.GetComponent<HandPoser>().poseRoot = righthand;
		ik.references.rightHand.GetComponent<HandPoser>().weight = 1;
	}
}
