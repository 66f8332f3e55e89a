using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reveals its own Text content one letter at a time, playing a tick sound.
/// </summary>
public class ObjectiveTextTyper : MonoBehaviour
{

    private Text textComp;

    private string whatText;

    public float letterSpeed = 0.05f;
    private AudioSource source;
    public AudioClip clip;

    // Use this for initialization
    void Start()
    {
        textComp = GetComponent<Text>();

        if (GetComponent<AudioSource>() != null)
        {
            source = GetComponent<AudioSource>();

        }
        else
            transform.gameObject.AddComponent<AudioSource>();
        // Read again after the branch so the source is also set when the component was just added.
        source = GetComponent<AudioSource>();

        // gets the text from text component automatically
        whatText = textComp.text;

        // start typing
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {

        // removes the text the text component has
        // so we can add letter by letter.
        textComp.text = string.Empty;

        // loops as many times as there are letters
        foreach (char letter in whatText.ToCharArray())
        {
            // Skipped while a clip is still playing, so the ticks do not overlap.
            if (!source.isPlaying)
            {
                source.PlayOneShot(clip);

            }
            // adds on another letter from the whatText.
            textComp.text += letter;

            // waits before it loops again
            yield return new WaitForSeconds(letterSpeed);
        }
    }
}
