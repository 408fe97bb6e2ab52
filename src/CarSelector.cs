/*
 * Runs a car showroom. It swaps the displayed car at a fixed pose and updates the price and button
 * labels to match. It records the position and rotation of the object tagged Player, then replaces
 * that object on every change. onbackbutton and ondownload fall back to cars[0], which Start marks
 * as owned so the fallback can always be used.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using EVP;

public class CarSelector:MonoBehaviour
{
	public HObject[] cars;
	int index;
	HObject current;
	Vector3 carpos;
	Quaternion rot;
	public Text carcost;
	public Text backtext;
	public Button downloadnow;

	// Use this for initialization
	void Start()
	{
		current = GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>();
		carpos = current.transform.position;
		rot = current.transform.rotation;
		cars[0].bought = true;
	}

	[Obfuscation(Exclude = true)]
	public void next()
	{
		index++;
		// Wraps around: with three cars, next from index 2 returns to 0.
		if (index >= cars.Length)
		{
			index = 0;
		}
		change();
	}
	[Obfuscation(Exclude = true)]
	public void back()
	{
		index--;
		if (index < 0)
		{
			index = cars.Length - 1;
		}
		change();
	}
	[Obfuscation(Exclude = true)]
	public void onbackbutton()
	{
		if (current.isAd)
		{
			index = 0;
			change();
		}
		else
		{
			// Buy succeeds for cars already owned, so only an unaffordable car sends the view back
			// to the first one.
			if (!current.Buy())
			{
				index = 0;
				change();
			}
		}
	}
	[Obfuscation(Exclude = true)]
	public void ondownload()
	{
		Application.OpenURL("market://details?id=" + current.packagename);
		index = 0;
		change();
	}
	public void change()
	{
		// The new instance takes the Player tag, so other scripts searching by tag find it.
		Destroy(current.gameObject);
		current = Instantiate(cars[index], carpos, rot);
		current.gameObject.tag = "Player";
		// Ad entries show only the download button. Owned cars read "Select", and others read
		// "Buy" with their price.
		if (current.isAd)
		{
			carcost.gameObject.SetActive(false);
			backtext.transform.parent.gameObject.SetActive(false);
			downloadnow.gameObject.SetActive(true);
		}
		else
		{
			backtext.transform.parent.gameObject.SetActive(true);
			downloadnow.gameObject.SetActive(false);
			if (current.bought)
			{
				backtext.text = "Select";
				carcost.gameObject.SetActive(false);
			}
			else
			{
				if (carcost)
				{
					backtext.text = "Buy";
					carcost.gameObject.SetActive(true);
					carcost.text = "$" + current.price;
				}

			}
		}
	}
}
