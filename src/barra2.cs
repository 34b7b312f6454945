/*
 * Draws a textured bar with a material in OnGUI, placed in units scaled to screen width and sized
 * as screen fractions; energia copies the player's Shining1 energy when ps is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class barra2 : MonoBehaviour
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
        energia = 0;
    }

    public virtual void FixedUpdate()
    {
        // dif is 1 at 1280 px width, so x and y scale with screen width; e.g. at 1920 px dif is
        // 1.5.
        dif = Screen.width / 12.8f / 100;
    }

    public virtual void Update()
    {
        if (p1 == null) p1 = GameObject.FindGameObjectWithTag("Player");
        if (ps == 1)
        {
            Shining1 shining = (Shining1)p1.GetComponent(typeof(Shining1));
            energia = shining.energia;
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = guiDepth;
        // Drawing only on Repaint skips the layout and input events that also call OnGUI.
        if (Event.current.type == EventType.Repaint)
        {
            var r = new Rect(x * dif, y * dif, Screen.width * w, Screen.height * h);
            Graphics.DrawTexture(r, texture, mat);
        }
    }

    public virtual void Main()
    {
    }
}
