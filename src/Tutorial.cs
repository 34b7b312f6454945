/*
 * Three seconds after start, both GUI objects begin easing each frame toward x = 3 and x = -3
 * respectively.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
    public GameObject MoverGui;

    public GameObject MoverGui1;

    public bool Hide;

    public bool Hide1;

    public float Speed;

    public virtual void Start()
    {
        StartCoroutine_Auto(HideB());
        StartCoroutine_Auto(audio());
    }

    public virtual void Update()
    {
        // Lerp by Speed * deltaTime covers that fraction of the remaining distance per frame, so
        // motion slows near the target; e.g. Speed 2 at 60 fps moves about 3% of the gap per
        // frame.
        if (Hide) MoverGui.transform.position = Vector3.Lerp(MoverGui.transform.position, new Vector3(3, 0, 0), Speed * Time.deltaTime);
        if (Hide1) MoverGui1.transform.position = Vector3.Lerp(MoverGui1.transform.position, new Vector3(-3, 0, 0), Speed * Time.deltaTime);
    }

    public virtual IEnumerator HideB()
    {
        yield return new WaitForSeconds(3);
        Hide = true;
        Hide1 = true;
    }

    public virtual IEnumerator audio()
    {
        yield return new WaitForSeconds(1);
    }

    public virtual void Main()
    {
    }
}
