/*
 * Shows a vehicle's mass, speed and acceleration on sliders, each scaled against a configurable
 * maximum. refresh asks the first HObject found to call back with its values.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class CarSettingsGUI:ScriptGUI
{
	public Slider mass;
	public Slider speed;
	public Slider acceleration;

	public float maxmass=3000;
	public float maxspeed = 120;
	public float maxacceleration = 13000;

	public void set(float mass,float speed,float acceleration)
	{
		if (this.mass)
		{
			// Slider values are fractions of the maximum: a mass of 1500 against 3000 gives 0.5.
			this.mass.value = mass / maxmass;
		}
		if (this.speed)
		{
			this.speed.value = speed / maxspeed;
		}
		if (this.acceleration)
		{
			this.acceleration.value = acceleration / maxacceleration;
		}
	}

	public void Start()
	{
		refresh();
	}
	public override void refresh()
	{
		FindObjectOfType<HObject>().RefreshGUI();
	}
}
