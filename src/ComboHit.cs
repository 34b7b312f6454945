/*
 * Shows combo popups. FixedUpdate polls a hit count kept in PlayerPrefs under "ComboHit". While
 * the count stands at 6 to 10, the matching popup flag is raised and a break timer counts down
 * from tb. When the timer runs out, the count is reset to zero and a break popup is shown. Update
 * slides each popup toward the origin while its flag is set, and back to x = -2 once it is
 * cleared.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ComboHit : MonoBehaviour
{
	/// <summary>
	/// Last count copied from PlayerPrefs; Update branches on it.
	/// </summary>
	public int cf;
	public bool[] ShowComboHit;
	/// <summary>
	/// Seconds a popup or the break popup stays raised.
	/// </summary>
	public float showCombo;
	public GameObject[] ComboHitObj;
	public int Speed;
	/// <summary>
	/// Break countdown in seconds; 0 means it is not running.
	/// </summary>
	public float timetobreak;
	/// <summary>
	/// Length in seconds of each break countdown.
	/// </summary>
	public float tb;
	public bool ShowComboBreak;
	
	public ComboHit()
	{
	ShowComboHit = new bool[5];
	ComboHitObj = new GameObject[5];
	}
	
	public virtual void Start()
	{
	// Starts each scene at zero, so a count left in PlayerPrefs from an earlier run does not show
	// a combo.
	PlayerPrefs.SetInt("ComboHit", 0);
	}
	
	public virtual void FixedUpdate()
	{
	// The shared count is read from PlayerPrefs, so any script can raise it without holding a
	// reference here. A new count stops the break timer, so the count's block below starts it again.
	int count = PlayerPrefs.GetInt("ComboHit");
	if (cf != count) timetobreak = 0;
	cf = count;
	}
	
	public virtual void Update()
	{
	if (ShowComboHit[1]){
	// A lerp factor of Speed * deltaTime moves a fixed share of the remaining distance each frame.
	// At Speed 10 and 60 fps that is about a sixth, so the popup eases in and slows as it nears
	// the origin.
	ComboHitObj[1].transform.position = Vector3.Lerp(ComboHitObj[1].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboHit[1]){
	// Hidden popups rest at x = -2 and are eased there in the same way.
	ComboHitObj[1].transform.position = Vector3.Lerp(ComboHitObj[1].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (ShowComboHit[2]){
	ComboHitObj[2].transform.position = Vector3.Lerp(ComboHitObj[2].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboHit[2]){
	ComboHitObj[2].transform.position = Vector3.Lerp(ComboHitObj[2].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (ShowComboHit[3]){
	ComboHitObj[3].transform.position = Vector3.Lerp(ComboHitObj[3].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboHit[3]){
	ComboHitObj[3].transform.position = Vector3.Lerp(ComboHitObj[3].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (ShowComboHit[4]){
	ComboHitObj[4].transform.position = Vector3.Lerp(ComboHitObj[4].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboHit[4]){
	ComboHitObj[4].transform.position = Vector3.Lerp(ComboHitObj[4].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (ShowComboHit[5]){
	ComboHitObj[5].transform.position = Vector3.Lerp(ComboHitObj[5].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboHit[5]){
	ComboHitObj[5].transform.position = Vector3.Lerp(ComboHitObj[5].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (ShowComboHit[6]){
	ComboHitObj[6].transform.position = Vector3.Lerp(ComboHitObj[6].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboHit[6]){
	ComboHitObj[6].transform.position = Vector3.Lerp(ComboHitObj[6].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (ShowComboBreak){
	ComboHitObj[7].transform.position = Vector3.Lerp(ComboHitObj[7].transform.position, new Vector3(0, 0, 0), Speed * Time.deltaTime);
	}
	if (!ShowComboBreak){
	ComboHitObj[7].transform.position = Vector3.Lerp(ComboHitObj[7].transform.position, new Vector3(-2, 0, 0), Speed * Time.deltaTime);
	}
	if (cf == 6){
	// A timer of 0 means not running, so it is reloaded from tb; FixedUpdate stops it when the count
	// changes, so each count gets the full tb.
	if (timetobreak == 0){
	timetobreak = tb;
	}
	// Raises popup 2 for showCombo seconds; it is started again on every frame the count stays at
	// 6.
	StartCoroutine(ShowTime2());
	if (timetobreak > 0) timetobreak -= Time.deltaTime;
	// The clamp makes the == 0 test fire as the timer crosses zero. For example, 0.01 left minus a
	// 0.016 frame becomes 0 rather than -0.006.
	if (timetobreak < 0) timetobreak = 0;
	if (timetobreak == 0){
	// The reset puts cf back to 0 on the next FixedUpdate, which leaves these branches.
	StartCoroutine(ComboBracker());
	}
	}
	// Counts 7 to 10 repeat the count-6 steps, each with its own popup.
	if (cf == 7){
	if (timetobreak == 0){
	timetobreak = tb;
	}
	StartCoroutine(ShowTime3());
	if (timetobreak > 0) timetobreak -= Time.deltaTime;
	if (timetobreak < 0) timetobreak = 0;
	if (timetobreak == 0){
	StartCoroutine(ComboBracker());
	}
	}
	if (cf == 8){
	if (timetobreak == 0){
	timetobreak = tb;
	}
	StartCoroutine(ShowTime4());
	if (timetobreak > 0) timetobreak -= Time.deltaTime;
	if (timetobreak < 0) timetobreak = 0;
	if (timetobreak == 0){
	StartCoroutine(ComboBracker());
	}
	}
	if (cf == 9){
	if (timetobreak == 0){
	timetobreak = tb;
	}
	StartCoroutine(ShowTime5());
	if (timetobreak > 0) timetobreak -= Time.deltaTime;
	if (timetobreak < 0) timetobreak = 0;
	if (timetobreak == 0){
	StartCoroutine(ComboBracker());
	}
	}
	if (cf == 10){
	if (timetobreak == 0){
	timetobreak = tb;
	}
	StartCoroutine(ShowTime6());
	if (timetobreak > 0) timetobreak -= Time.deltaTime;
	if (timetobreak < 0) timetobreak = 0;
	if (timetobreak == 0){
	StartCoroutine(ComboBracker());
	}
	}
	}
	
	public virtual IEnumerator ShowTime1()
	{
	ShowComboHit[1] = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboHit[1] = false;
	}
	
	public virtual IEnumerator ShowTime2()
	{
	ShowComboHit[2] = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboHit[2] = false;
	}
	
	public virtual IEnumerator ShowTime3()
	{
	ShowComboHit[3] = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboHit[3] = false;
	}
	
	public virtual IEnumerator ShowTime4()
	{
	ShowComboHit[4] = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboHit[4] = false;
	}
	
	public virtual IEnumerator ShowTime5()
	{
	ShowComboHit[5] = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboHit[5] = false;
	}
	
	public virtual IEnumerator ShowTime6()
	{
	ShowComboHit[6] = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboHit[6] = false;
	}
	
	public virtual IEnumerator ComboBracker()
	{
	// Writing 0 here ends the combo for every script that reads the shared count.
	PlayerPrefs.SetInt("ComboHit", 0);
	ShowComboBreak = true;
	yield return new WaitForSeconds(showCombo);
	ShowComboBreak = false;
	}
}
