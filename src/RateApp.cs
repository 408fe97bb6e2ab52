/*
 * Opens the store listing for packagename when the attached UI element is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RateApp : MonoBehaviour, IPointerClickHandler {
    
    public string packagename;
    
	public void OnPointerClick(PointerEventData eventData){
        Application.OpenURL("market://details?id=" + packagename);
    }
}
