/*
 * Keeps the player's money in one scene instance shown as "$" text, with the PlayerPrefs key
 * "money" as the stored total. A preload instance loads the stored total and writes it back on
 * every change. A non-preload instance collects earnings from zero, and Save adds them to the
 * stored total and clears them. With no instance, AddMoney and GetMoney work on PlayerPrefs
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

public class Money : MonoBehaviour {
	static Money instance;
	[Obfuscation (Exclude=true)]
	public int money;

	Text text;
	public bool preload;
	public bool withkm;
	// Use this for initialization
	void Start () {
		// A second instance only logs an error, and it still replaces the first as instance.
		if (instance != null)
			Debug.LogError ("birden fazla para prefabı var.");
		text = GetComponent<Text> ();
		if (preload) {
			money=PlayerPrefs.GetInt("money",0);
			RefreshMoney();
		}
		instance=this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void Save()
	{
		if (instance) {
			if(instance.preload){
				PlayerPrefs.SetInt ("money", instance.money);
				PlayerPrefs.Save();
			}
			else{
		PlayerPrefs.SetInt ("money",PlayerPrefs.GetInt ("money",0)+instance.money);
				PlayerPrefs.Save();
				instance.money=0;
			}
		}
	}
	public void RefreshMoney()
	{
		if(text)
			text.text="$"+money;
	}
	public static void AddMoney(int mon)
	{
		if(instance){
						Debug.Log ("eklendi " + mon);
			instance.money += mon;
						instance.RefreshMoney ();
			if(instance.preload){
				Save();
			}
		}
		else
		{
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money", 0) + mon);
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Unlike AddMoney, this does nothing when there is no instance.
	/// </summary>
	public static void RemMoney(int mon)
	{
		if(instance){
			instance.money -= mon;
			instance.RefreshMoney ();
			if(instance.preload){
				Save();
			}
		}
	}
	public static int GetMoney()
	{
		if (instance) 
						return instance.money;
				else
						return PlayerPrefs.GetInt("money",0);
	}
	[ContextMenu("Parayı Maxla")]
	void MaximizeMoney()
	{
		PlayerPrefs.SetInt ("money", 9999999);
	}
	[ContextMenu("Parayı Minle")]
	void MinimizeMoney()
	{
		// Deletes every PlayerPrefs key, not only money.
		PlayerPrefs.DeleteAll ();
	}
}
