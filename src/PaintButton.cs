/*
 * On click, applies this object's Image colour to every CarPaint in the scene through SetColor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PaintButton : MonoBehaviour,IPointerClickHandler {

	public void OnPointerClick(PointerEventData eventData)
	{

		foreach(CarPaint cp in FindObjectsOfType<CarPaint>())
		{
			cp.SetColor(GetComponent<Image>().color);
		}
	}
}
