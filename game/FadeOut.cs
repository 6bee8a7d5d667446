/*
 * Fades the first component found, checked in the order GUITexture, GUIText, TextMesh, by lowering
 * its alpha by _fadeoutSpeed per second each frame. Alpha is not clamped, so it keeps falling
 * below zero.
 */
using UnityEngine;

[System.Serializable]
public class FadeOut : MonoBehaviour
{
		public double _fadeoutSpeed = 10;
	
		// Update is called once per frame
		public virtual void Update ()
		{
				if (((GUITexture)GetComponent (typeof(GUITexture))) != null) {
						// Color is a struct, so it is copied, changed and assigned back; at speed
						// 10 and 0.02 s frames, full alpha reaches zero after five frames.
						double alpha = ((GUITexture)GetComponent (typeof(GUITexture))) .color.a - _fadeoutSpeed * Time.deltaTime;
						Color color = ((GUITexture)GetComponent (typeof(GUITexture))) .color;
						color.a = (float)alpha;
						((GUITexture)GetComponent (typeof(GUITexture))) .color = color;
				} else if (((GUIText)GetComponent (typeof(GUIText))) != null) {
						double alpha = ((GUIText)GetComponent (typeof(GUIText))) .material.color.a - _fadeoutSpeed * Time.deltaTime;
						Color color = ((GUIText)GetComponent (typeof(GUIText))) .material.color;
						color.a = (float)alpha;
						((GUIText)GetComponent (typeof(GUIText))) .material.color = color;
				} else if (((TextMesh)GetComponent (typeof(TextMesh))) != null) {
						double alpha = ((TextMesh)GetComponent (typeof(TextMesh))) .renderer.material.color.a - _fadeoutSpeed * Time.deltaTime;
						Color color = ((TextMesh)GetComponent (typeof(TextMesh))) .renderer.material.color;
						color.a = (float)alpha;
						((TextMesh)GetComponent (typeof(TextMesh))) .renderer.material.color = color;
				}
		}
}
