/*
 * Each frame pins this UI element's RectTransform to its parent's origin.
 */
using UnityEngine;

public class CreateOnAwake : MonoBehaviour
{
	
	void Update () 
	{
		this.GetComponent<RectTransform>().localPosition = Vector3.zero;
	}
}
