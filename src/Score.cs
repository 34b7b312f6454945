/*
 * At scene start, shows the stored high score. If the last run's kill count beats it, that count
 * is saved as the new "High" value, while the label keeps showing the old one.
 */
using System;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
	public int inimigosmortos;
	public GUIText Highinimigosmortoscontador;
	public int Highinimigosmortos;
	
	public virtual void Start()
	{
	inimigosmortos = PlayerPrefs.GetInt("enemiesmortos");
	Highinimigosmortos = PlayerPrefs.GetInt("High");
	Highinimigosmortoscontador.text = Highinimigosmortos.ToString("0");
	if (inimigosmortos > Highinimigosmortos){
	PlayerPrefs.SetInt("High", inimigosmortos);
	}
	}
	
	public virtual void FixedUpdate()
	{
	}
}
