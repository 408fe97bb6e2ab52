/*
 * Orbits the camera around a target using mouse axes and the scroll wheel. LateUpdate adds input
 * to the yaw and pitch angles and the wanted distance, then clamps pitch and distance. It eases
 * the actual distance and rotation toward these values before placing the camera behind the
 * target.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerCamera : MonoBehaviour
{
	public Transform target;

	private float m_orbitX;
	private float m_orbitY;
	private float m_orbitDistance;

	public float distance = 10.0f;
	[Space(5)]
	public float horizontalSpeed = 5.0f;
	public float verticalSpeed = 2.5f;
	public float distanceSpeed = 10;
	[Space(5)]
	public float minVerticalAngle = -20;
	public float maxVerticalAngle = 80;
	public float minDistance = 5;
	public float maxDistance = 50;
	[Space(5)]
	public float orbitDamping = 4.0f;
	public float distanceDamping = 4.0f;

	// Use this for initialization
	void Start()
	{
		// The starting pose, 5 units back and 3 up, is overwritten by the first LateUpdate.
		transform.position = target.position - transform.forward * 5 + Vector3.up * 3;
		transform.LookAt(target);
	}


	void LateUpdate()
	{
		m_orbitX += CrossPlatformInputManager.GetAxis("Mouse X") * horizontalSpeed;
		m_orbitY -= CrossPlatformInputManager.GetAxis("Mouse Y") * verticalSpeed;
		distance -= Input.GetAxis("Mouse ScrollWheel") * distanceSpeed;

		m_orbitY = Mathf.Clamp(m_orbitY, minVerticalAngle, maxVerticalAngle);
		distance = Mathf.Clamp(distance, minDistance, maxDistance);

		// m_orbitDistance starts at 0 and eases toward distance. With damping 4 at 60 fps, it
		// covers about 6.7% of the remaining gap each frame.
		m_orbitDistance = Mathf.Lerp(m_orbitDistance, distance, distanceDamping * Time.deltaTime);

		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(m_orbitY, m_orbitX, 0), Time.deltaTime * orbitDamping);
		// Built from the smoothed rotation, the offset keeps the target straight ahead of the
		// camera.
		transform.position = target.position + transform.rotation * new Vector3(0, 0, -m_orbitDistance);
	}
}
