/*
 * Drives the main menu. Start resets timeScale and sets up an ad banner, and the public button
 * handlers play, quit, open store pages or switch sound. Play shows the loading object and loads
 * the "car selection" scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainpageScript : MonoBehaviour
{
    public GameObject loading;
    /// <summary>
    /// This is static, so it keeps its value across scene loads. sound_buton sets it together with
    /// AudioListener.volume.
    /// </summary>
    public static bool soundb;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1f;
        // The ad SDK setup sits in a try with an empty catch, so a failure there does not stop the
        // menu from starting.
        try
        {
            StartApp.StartAppWrapper.init("STARTAPP_ACCOUNT_ID", "STARTAPP_APP_ID", false);
            StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
            
        }
        catch
        {
         

        }
    }
    void hideNA()
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void play_buton()
    {
        StartCoroutine("loading_func");
    }
    public void exit_buton()
    {
        Application.Quit();
    }
    public void more_buton()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void rate_buton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
      

    }
    /// <summary>
    /// A value of 1 mutes and 2 unmutes, and any other value changes nothing.
    /// </summary>
    public void sound_buton(int snd)
    {
        if (snd == 1)
        {
            AudioListener.volume = 0f;
            soundb = false;
        }
        if (snd == 2)
        {
            AudioListener.volume = 1f;
            soundb = true;
        }

    }
    IEnumerator loading_func()
    {
        loading.SetActive(true);
        // The wait uses scaled time, and Start set timeScale to 1, so it elapses even if the
        // previous scene left time frozen.
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("car selection");
}

}
