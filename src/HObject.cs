/*
 * Forms the base for every controllable object, holding shop data, drive telemetry fields and a
 * shared reset. Ownership is stored in PlayerPrefs under the object's name as 1 or 0. It is saved
 * on each write, so purchases persist.
 */
using RootMotion.Demos;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
[System.Serializable]
public abstract class HObject:MonoBehaviour
{
	public string name;
	public int price;
	public bool bought { get { return PlayerPrefs.GetInt(name, 0) == 1; } set { PlayerPrefs.SetInt(name, value ? 1 : 0); PlayerPrefs.Save(); } }
	public bool isAd;
	public string packagename;
	public bool Buy()
	{
		if (bought)
			return true;
		// Money is deducted only when the balance covers the full price; otherwise nothing
		// changes.
		if (Money.GetMoney() >= price)
		{
			Money.RemMoney(price);
			bought = true;
			return true;
		}
		return false;
	}
	// Use this for initialization
	public virtual void Start()
	{
		rigid = GetComponent<Rigidbody>();
		RefreshGUI();
	}
	[HideInInspector]
	public float throttle;
	[HideInInspector]
	public float brake;
	[HideInInspector]
	public float handbrake;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float rpm;
	[HideInInspector]
	public float shiftuprpm;
	public int gear;
	private Rigidbody rigid;

	// Update is called once per frame
	public virtual void Update()
	{
		if (rigid)
		{
			// Projecting velocity on the forward axis gives signed speed, which is negative while
			// moving backwards.
			speed = Vector3.Dot(rigid.velocity, transform.forward);
		}
		if (CrossPlatformInputManager.GetButtonDown("Fire2"))
		{
			Reset();
		}
	}
	public void Reset()
	{
		if (rigid)
		{
			// Keeps only the yaw, lifts the body 1.6 units and stops all motion, which rights a
			// flipped object.
			var euler = transform.localEulerAngles;
			rigid.MoveRotation(Quaternion.Euler(0, euler.y, 0));
			rigid.MovePosition(rigid.position + Vector3.up * 1.6f);
			rigid.velocity = Vector3.zero;
			rigid.angularVelocity = Vector3.zero;
		}
	}
	public virtual void RefreshGUI() { }
}
