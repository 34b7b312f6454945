/*
 * Shows the kills stored under "enemiesmortos". When they beat the high score read at Start, it
 * shows the new-record image and saves them as "High".
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverResult : MonoBehaviour
{
	public int result;
	public int MaxResult;
	public GUITexture NewRecord;
	public GUIText resulttext;
	
	public virtual void Start()
	{
	MaxResult = PlayerPrefs.GetInt("High");
	}
	
	public virtual void Update()
	{
	result = PlayerPrefs.GetInt("enemiesmortos");
	resulttext.text = result.ToString("0");
	if (result > MaxResult){
	NewRecord.active = true;
	SaveHigh();
	} else {
	NewRecord.active = false;
	}
	}
	
	public virtual void SaveHigh()
	{
	PlayerPrefs.SetInt("High", result);
	}
}
