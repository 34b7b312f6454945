/*
 * Keeps the screen awake and, when a touch begins over one of three GUI icons, opens that icon's
 * web page. Game time is frozen while the application is paused and resumed afterwards.
 */
using UnityEngine;

[System.Serializable]
public class Social : MonoBehaviour
{
    public bool paused;
    public GUITexture youtubeicon;
    public GUITexture facebookicon;
    public GUITexture twittericon;

    public virtual void Awake()
    {
        // NeverSleep keeps the screen on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // GameObject.Find only sees active objects, so all three icons must exist and be active
        // when Awake runs.
        youtubeicon = GameObject.Find("socialY").guiTexture;
        facebookicon = GameObject.Find("socialF").guiTexture;
        twittericon = GameObject.Find("socialT").guiTexture;

    }

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Each new touch is tested against every icon. A touch over overlapping icons opens each
        // matching page.
        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Began)
            {
                if (youtubeicon.HitTest(t.position))
                    Application.OpenURL("https://videos.example/studio/videos");
            }
            if (t.phase == TouchPhase.Began)
            {
                if (facebookicon.HitTest(t.position))
                    Application.OpenURL("http://social.example/pages/studio");
            }

            if (t.phase == TouchPhase.Began)
            {
                if (twittericon.HitTest(t.position))
                    Application.OpenURL("https://microblog.example/studio");
            }

        }


    }


    /// <summary>
    /// A timeScale of 0 stops Time.deltaTime-driven movement and timers. Resuming always restores
    /// 1.
    /// </summary>
    public virtual void OnApplicationPause(bool pauseStatus)
    {
        paused = pauseStatus;
        if (paused)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

    public virtual void Main()
    {
    }

}
