/*
 * Shows the kill count. At scene start it resets "enemiesmortos" and unpauses time, then copies
 * the stored count into a label each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Contador : MonoBehaviour
{
	public int inimigosmortos;
	public GUIText continimigosmortos;
	
	public virtual void Start()
	{
	Time.timeScale = 1;
	PlayerPrefs.SetInt("enemiesmortos", 0);
	}
	
	public virtual void Update()
	{
	inimigosmortos = PlayerPrefs.GetInt("enemiesmortos");
	continimigosmortos.text = inimigosmortos.ToString("0");
	}
}
