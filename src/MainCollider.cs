/*
 * Runs the delivery flow of a level from the physics events of the object this script sits on.
 * OnTriggerEnter branches on the tag of the zone entered: a park_tag pickup zone swaps the level's
 * pick_obj for its cary_obj and shows rings, a final_park drop-off hides the cargo and shows the
 * reward, ring_tag objects are collected, and failed_tag ends the level. Progress goes through
 * static GameConstant fields that UiManager also reads. level_slct picks the branch and the array
 * slots. ring_count counts rings, and ring_bool is set by cpmlt_fun four seconds after a finish so
 * UiManager can open the completion panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCollider : MonoBehaviour
{
    /// <summary>
    /// Start overwrites trucks and parking_point with tag lookups, so values assigned to them in
    /// the inspector are replaced. fadeimg is shown on every arrival at a parking zone, and the
    /// last six fields are only switched by cutscn_fun.
    /// </summary>
    public GameObject fadeimg, trucks, parking_point, vehicles, final_parking, cutscn, rcc_cam, rcc_can, skip;
    /// <summary>
    /// The slots are per level. cary_obj and pick_obj use level_slct minus 3 for levels 4 to 10 and
    /// slot 0 for levels 2 and 3, while rock and rings use level_slct minus 4. For example, level 7
    /// touches cary_obj[4], pick_obj[4], rock[3] and rings[3].
    /// </summary>
    public GameObject[] cary_obj, pick_obj, rings, rock;

    // Use this for initialization
    void Start()
    {
        Debug.Log("main");
        // GameConstant is static and keeps its values across scene loads, so the flag is cleared
        // here so that the first Update does not act on a value left by an earlier scene.
        GameConstant.fade_bool = false;
        // The scene needs an object tagged tractor_tag and one tagged parking_area, because the
        // trigger branches use both without null checks.
        trucks = GameObject.FindGameObjectWithTag("tractor_tag");
        parking_point = GameObject.FindGameObjectWithTag("parking_area");
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        // fade_bool works as a one-shot request raised elsewhere: every tractor_tag rigidbody is
        // released from kinematic, and the flag is cleared so this runs once per request.
        if (GameConstant.fade_bool == true)
        {
            GameObject[] truck = GameObject.FindGameObjectsWithTag("tractor_tag");
            for (int i = 0; i < truck.Length; i++)
            {
                truck[i].GetComponent<Rigidbody>().isKinematic = false;
                GameConstant.fade_bool = false;
            }
        }

       
     }
     
    /// <summary>
    /// Unity runs a trigger message that returns IEnumerator as a coroutine, so the waits below
    /// delay only this handler. An object has one tag, so at most one branch matches.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="park_tag")
        {
            // The truck is frozen on arrival. Levels 5 to 10 release it again after the short
            // wait, while levels 2 and 4 leave it frozen.
            trucks.GetComponent<Rigidbody>().isKinematic = true;
            parking_point.SetActive(false);
            // WaitForSeconds uses scaled time, so if timeScale is 0 here the rest of the pickup
            // waits until time runs again.
            yield return new WaitForSeconds(0.1f);
            fadeimg.SetActive(true);
            // In level 2 the pickup itself ends the level: the cargo is swapped, the cash reward
            // is shown, and cpmlt_fun later sets ring_bool for UiManager.
            if (GameConstant.level_slct == 2)
            {
                cary_obj[0].SetActive(true);
                pick_obj[0].SetActive(false);

                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                StartCoroutine("cpmlt_fun");
            }
            // Levels 4 to 10 only swap the cargo, hide a rock and show that level's ring set,
            // leaving completion to the final_park zone.
            if (GameConstant.level_slct == 4)
            {
                cary_obj[1].SetActive(true);
                pick_obj[1].SetActive(false);
                rock[0].SetActive(false);
                rings[0].SetActive(true);
                // GameObject.Find only finds active objects by exact name, so an active object
                // named "cow" must be in the scene.
                GameObject.Find("cow").GetComponent<AudioSource>().Play();
            }
            if (GameConstant.level_slct == 5)
            {
                trucks.GetComponent<Rigidbody>().isKinematic = false;
                cary_obj[2].SetActive(true);
                pick_obj[2].SetActive(false);
                rock[1].SetActive(false);
                rings[1].SetActive(true);
                GameObject.Find("goat").GetComponent<AudioSource>().Play();
            }
            if (GameConstant.level_slct == 6)
            {
                trucks.GetComponent<Rigidbody>().isKinematic = false;
                cary_obj[3].SetActive(true);
                pick_obj[3].SetActive(false);
                rock[2].SetActive(false);
                rings[2].SetActive(true);
            }
            if (GameConstant.level_slct == 7)
            {
                trucks.GetComponent<Rigidbody>().isKinematic = false;
                cary_obj[4].SetActive(true);
                pick_obj[4].SetActive(false);
                rock[3].SetActive(false);
                rings[3].SetActive(true);
            }
            if (GameConstant.level_slct == 8)
            {
                trucks.GetComponent<Rigidbody>().isKinematic = false;
                cary_obj[5].SetActive(true);
                pick_obj[5].SetActive(false);
                rock[4].SetActive(false);
                rings[4].SetActive(true);
            }
            if (GameConstant.level_slct == 9)
            {
                trucks.GetComponent<Rigidbody>().isKinematic = false;
                cary_obj[6].SetActive(true);
                pick_obj[6].SetActive(false);
                rock[5].SetActive(false);
                rings[5].SetActive(true);
                GameObject.Find("stag").GetComponent<AudioSource>().Play();
            }
            if (GameConstant.level_slct == 10)
            {
                trucks.GetComponent<Rigidbody>().isKinematic = false;
                cary_obj[7].SetActive(true);
                pick_obj[7].SetActive(false);
                rock[6].SetActive(false);
                rings[6].SetActive(true);
            }

        }
        // At the drop-off, levels 3 to 9 hide the carried cargo and the timer panel, show the
        // first child of landobj and the cash reward, then start cpmlt_fun. Level 10 starts
        // cutscn_fun instead, so ring_bool is not set from here. Level 3 hides cary_obj[0], the
        // same object that level 2 shows at its pickup.
        if (other.gameObject.tag=="final_park")
        {
            trucks.GetComponent<Rigidbody>().isKinematic = true;
            if (GameConstant.level_slct == 3)
            {
                fadeimg.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                cary_obj[0].SetActive(false);
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                // cash_count is indexed from 0 while levels start at 1, so level 3 reads
                // cash_count[2].
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 4)
            {
                fadeimg.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                cary_obj[1].SetActive(false);
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 5)
            {
                fadeimg.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                cary_obj[2].SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 6)
            {
                fadeimg.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                cary_obj[3].SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 7)
            {
                fadeimg.SetActive(true);
                cary_obj[4].SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 8)
            {
                fadeimg.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                cary_obj[5].SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 9)
            {
                fadeimg.SetActive(true);
                cary_obj[6].SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine("cpmlt_fun");
            }
            if (GameConstant.level_slct == 10)
            {
                fadeimg.SetActive(true);
                GameObject.Find("UIScript").GetComponent<UiManager>().time_panel.SetActive(false);
                cary_obj[7].SetActive(false);
                GameObject.Find("UIScript").GetComponent<UiManager>().cashcount.text = GameConstant.cash_count[GameConstant.level_slct - 1].ToString();
                GameObject.Find("landobj").transform.GetChild(0).gameObject.SetActive(true);
                StartCoroutine("cutscn_fun");
            }

        }
        // Destroying the ring keeps it from counting twice. UiManager compares ring_count against
        // the level's ring total.
        if (other.gameObject.tag=="ring_tag")
        {
            Destroy(other.gameObject);
            GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
            GameObject.Find("coin").GetComponent<AudioSource>().Play();
            GameConstant.ring_count++;
        }
        // The 1.5 second delay is in scaled time, and level_failed then freezes time and mutes
        // audio.
        if (other.gameObject.tag == "failed_tag")
        {
            Debug.Log("tagg");
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("UIScript").GetComponent<UiManager>().level_failed();
        }
    }
    /// <summary>
    /// This is started by its name as a string, so renaming it means changing each
    /// StartCoroutine("cpmlt_fun") call. The 4 second wait uses scaled time.
    /// </summary>
    IEnumerator cpmlt_fun()
    {
       
        yield return new WaitForSeconds(4f);
        GameConstant.ring_bool = true;
    }
    /// <summary>
    /// Entering a falldown_tag collider only writes a log line and changes no state.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag == "falldown_tag")
        {
            Debug.Log("metttt");
        }

    }
    /// <summary>
    /// After a 2 second scaled wait, the cutscene and skip objects are shown, and vehicles,
    /// final_parking, rcc_cam and rcc_can are hidden.
    /// </summary>
    IEnumerator cutscn_fun()
    {
       
        yield return new WaitForSeconds(2f);
        cutscn.SetActive(true);
        skip.SetActive(true);
        vehicles.SetActive(false);
        final_parking.SetActive(false);
        rcc_cam.SetActive(false);
        rcc_can.SetActive(false);
    }


}
