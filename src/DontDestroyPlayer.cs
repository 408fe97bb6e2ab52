/*
 * On a UI click, adds a LevelHelper to the object tagged Player and keeps that object alive across
 * scene loads.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DontDestroyPlayer : MonoBehaviour,IPointerClickHandler {

	public void OnPointerClick(PointerEventData eventData)
	{
		GameObject.FindGameObjectWithTag ("Player").AddComponent<LevelHelper>();
		DontDestroyOnLoad (GameObject.FindGameObjectWithTag ("Player"));
	}
}
