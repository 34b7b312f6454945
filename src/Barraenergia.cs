/*
 * Draws an energy bar through a material whose _Cutoff property follows energia. When ps is 1, the
 * value is copied each frame from the player's Shining1 component.
 */
using System;
using UnityEngine;

[Serializable]
public class Barraenergia : MonoBehaviour
{
	public int guiDepth;
	public float energia;
	public Texture2D texture;
	public Material mat;
	public float x;
	public float y;
	public float w;
	public float h;
	public float dif;
	public GameObject p1;
	public int ps;
	
	public virtual void Start()
	{
	energia = 99.9f;
	}
	
	public virtual void FixedUpdate()
	{
	dif = Screen.width / 12.8f / 100;
	}
	
	public virtual void Update()
	{
	if (p1 == null){
	p1 = GameObject.FindGameObjectWithTag("Player");
	}
	if (ps == 1){
	Shining1 s1 = (Shining1)p1.GetComponent(typeof(Shining1));
	energia = s1.energia;
	}
	// Energy 100 gives a cutoff of 0, and energy 25 gives 0.75. The start value of 99.9 leaves the
	// cutoff just above 0.
	float cutoff = 1 - (energia / 100);
	mat.SetFloat("_Cutoff", cutoff);
	}
	
	public virtual void OnGUI()
	{
	GUI.depth = guiDepth;
	if (Event.current.type == EventType.Repaint){
	Rect rect = new Rect(x * dif, y * dif, Screen.width * w, Screen.height * h);
	Graphics.DrawTexture(rect, texture, mat);
	}
	}
}
