/*
 * Holds a character's hit points. Each collision with an object tagged Enemy, Player, AttackPlayer
 * or Special costs one point and plays the hurt sound if it is not already playing. At zero, the
 * death animation plays and, two seconds later, the game-over object is shown and told to end the
 * game.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Boneca : MonoBehaviour
{
	public int vida;
	public GameObject gameOver;
	public AudioSource audio1;
	
	public virtual void Start()
	{
	Physics.IgnoreLayerCollision(13, 14, true);
	}
	
	public virtual void Update()
	{
	// Clamping stops vida from sliding below zero after extra hits, so the vida == 0 branch below
	// still runs.
	if (vida < 0){
	vida = 0;
	}
	if (vida == 1){
	animation.CrossFade("Parado");
	animation["Parado"].speed = 0.5f;
	}
	if (vida == 0){
	animation.CrossFade("Morte");
	StartCoroutine(GameOvera());
	}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
	if (collision.gameObject.tag == "Enemy"){
	vida--;
	if (!audio1.isPlaying){
	audio1.Play();
	}
	}
	if (collision.gameObject.tag == "Player"){
	vida--;
	if (!audio1.isPlaying){
	audio1.Play();
	}
	}
	if (collision.gameObject.tag == "AttackPlayer"){
	vida--;
	if (!audio1.isPlaying){
	audio1.Play();
	}
	}
	if (collision.gameObject.tag == "Special"){
	vida--;
	if (!audio1.isPlaying){
	audio1.Play();
	}
	}
	}
	
	public virtual IEnumerator GameOvera()
	{
	yield return new WaitForSeconds(2);
	gameOver.active = true;
	GameOver gover = (GameOver)gameOver.GetComponent(typeof(GameOver));
	gover.endGame = true;
	}
}
