/*
 * Picks one ground texture at random on start and turns the chuva object on only when index 2 is
 * chosen.
 */
using System;
using UnityEngine;

[Serializable]
public class TexturaChao : MonoBehaviour
{
    public Texture[] TexturasChao;

    public GameObject chuva;

    public int random;

    public TexturaChao()
    {
        TexturasChao = new Texture[10];
    }

    public virtual void Start()
    {
        // The upper bound is exclusive, so every array index can be picked.
        random = UnityEngine.Random.Range(0, TexturasChao.Length);
        gameObject.renderer.material.mainTexture = TexturasChao[random];
        if (random == 2)
            chuva.active = true;
        else
            chuva.active = false;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
