/*
 * Rocks this UI element about its z axis, reversing spin whenever the tracked angle passes 370
 * degrees.
 */
using UnityEngine;

public class RotateButton : MonoBehaviour {
	RectTransform rect;
    float curr;
    public float speed = 0.25f;
    float target = 370f;
    int r = 1;

	void Start () {
		rect = GetComponent<RectTransform>();
	}
	
	void Update () {
        if (Mathf.Abs(curr) > target) {
            // Restarts near zero, with its sign taken from the old direction before the flip.
            curr = r*2;
            r *= -1;
        }
        curr += speed * r * Time.deltaTime;
        rect.Rotate(0f,0f,speed * r * Time.deltaTime);
    }
}
