/*
 * Runs the level HUD and the end-of-level panels. Start reads the timer, objective text and ring
 * total from GameConstant arrays at level_slct minus 1, resets the ring state and freezes time
 * until ok_button. Update counts down and shows progress. It calls level_failed when time runs
 * out, and complete_panel once ring_count equals the total while MainCollider has set ring_bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public GameObject[] panels;
    public Text timetext,objtxt,cashcount,totl_ring,ring_txt;
    private float time;
    private int levl_num;
    public GameObject obj_panel,time_panel;
    private string objc_txt;
    private int ringcall;

    // Use this for initialization
    void Start()
    {
        
            // level_slct starts at 1 and has to be within the length of the timer, obj_txt and
            // toatlring arrays.
            time = GameConstant.timer[GameConstant.level_slct - 1];
            objc_txt = GameConstant.obj_txt[GameConstant.level_slct - 1];
            ringcall = GameConstant.toatlring[GameConstant.level_slct - 1];
        GameConstant.ring_count = 0;
        GameConstant.ring_bool = false;
        // The level starts paused behind the objective panel. ok_button sets timeScale back to 1.
        Time.timeScale = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // level_failed runs once when the time runs out, so the failed panel's cancel buttons keep
        // their changes.
        time -= Time.deltaTime;
        // The cast applies to time before the division. For example, 125.7 becomes 125, giving
        // minutes 2 and seconds 5, which shows as "02:05".
        int minutes = (int)time / 60;
        int seconds = (int)time % 60;
        if (time > 0)
        {

                timetext.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        else if (!panels[2].activeSelf)
        {
            level_failed();
        }
        objtxt.text = objc_txt;
        totl_ring.text = ringcall.ToString();
        ring_txt.text= GameConstant.ring_count.ToString()+"   /   ";

        // Both checks are needed: the count alone would finish the level before the delivery.
        // Clearing ring_bool keeps complete_panel from running again on the next frame.
        if(GameConstant.ring_count== ringcall&&GameConstant.ring_bool==true)
        {
            complete_panel();
            GameConstant.ring_bool = false;
                }
        }
    public void pause_buton()
    {
        Time.timeScale = 0f;
        AudioListener.volume = 0;
        panels[0].SetActive(true);
    }
    public void home_buton()
    {
            AdsManager.instance.ShowAd();
            Application.LoadLevel("MainPage");
            panels[0].SetActive(false);
    }
    public void retry_buton()
    {
        AdsManager.instance.ShowAd();
        Application.LoadLevel("LevelSelection");
        panels[0].SetActive(false);
    }
    public void next_button()
    {
        AdsManager.instance.ShowAd();
        Application.LoadLevel("LevelSelection");
    }
    public void resume_buton()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        panels[0].SetActive(false);
    }
    public void complete_panel()
    {
        Time.timeScale = 0;
        panels[1].SetActive(true);
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first completion always stores
        // the level.
        levl_num = PlayerPrefs.GetInt("level");
        if(GameConstant.level_slct>levl_num)
        {
            PlayerPrefs.SetInt("level", GameConstant.level_slct );
        }
        // CheckPoint adds up cash on every completion, including replays. For example, 300 stored
        // plus a reward of 150 gives 450.
        PlayerPrefs.SetInt("CheckPoint",PlayerPrefs.GetInt("CheckPoint")+GameConstant.cash_count[GameConstant.level_slct - 1]);
        Debug.Log(PlayerPrefs.GetInt("CheckPoint"));
    }
    public void level_failed()
    {
        Time.timeScale = 0f;
        AudioListener.volume = 0;
        panels[2].SetActive(true);
        // Child 1 appears only when a level above 2 is the next one after the highest saved level.
        // For example, level_slct 5 with a saved level of 4 shows child 1, while levels 1 and 2
        // always show child 0.
        if (GameConstant.level_slct >2 && PlayerPrefs.GetInt("level") == GameConstant.level_slct - 1)
        {
            panels[2].transform.GetChild(0).gameObject.SetActive(false);
            panels[2].transform.GetChild(1).gameObject.SetActive(true);
            panels[2].transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            panels[2].transform.GetChild(0).gameObject.SetActive(true);
            panels[2].transform.GetChild(1).gameObject.SetActive(false);
            panels[2].transform.GetChild(2).gameObject.SetActive(false);
        }
        GameConstant.chelangemode = false;

    }
    public void videoCancel()
    {
        panels[2].transform.GetChild(0).gameObject.SetActive(true);
        panels[2].transform.GetChild(1).gameObject.SetActive(false);
        panels[2].transform.GetChild(2).gameObject.SetActive(false);
       
    }
    public void noAdsCancel()
    {

        panels[2].transform.GetChild(0).gameObject.SetActive(true);
        panels[2].transform.GetChild(1).gameObject.SetActive(false);
        panels[2].transform.GetChild(2).gameObject.SetActive(false);
    }
    public void ok_button()
    {

        obj_panel.SetActive(false); Time.timeScale = 1;
    }
  
    /// <summary>
    /// 1 selects accelerometer steering, 2 selects the steering wheel and 3 turns both off. Other
    /// values leave the shared RCC_Settings.Instance unchanged.
    /// </summary>
    public void control_buton(int btn)
    {
        if (btn == 1)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        if (btn == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
        if (btn == 3)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }

    }
   public void skip()
    {
        Application.LoadLevel("MainPage");

    }

}
