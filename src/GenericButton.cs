/*
 * Gives a UI button hover and click feedback. Pointer enter turns the child Text to HoverColor and
 * plays HoverAudio, pointer exit restores NormalColor, and a click listener added in Start plays
 * ClickAudio. Both sounds share one AudioSource whose volume comes from the SFXVolume preference,
 * with 1 as the default.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rentavia.GameSystem.Core;

public class GenericButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public AudioClip HoverAudio, ClickAudio;
    public Color HoverColor = Color.red;
    public Color NormalColor = Color.white;

	// Use this for initialization
	void Start ()
    {
        GetComponent<AudioSource>().volume = Root.Preferences.GetParameterValue<float>("SFXVolume", 1.0f);
        GetComponentInChildren<Text>().color = NormalColor;

        this.GetComponent<Button>().onClick.AddListener(delegate { OnButtonClicked(); });
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    //Functions
    public void OnPointerEnter(PointerEventData eventData)
    {
        GetComponentInChildren<Text>().color = this.HoverColor;
        if (HoverAudio) 
        {
            // A sound that is still playing is stopped so the new clip starts from the beginning;
            // with no clip assigned, nothing plays.
            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Stop();
            }
            GetComponent<AudioSource>().clip = HoverAudio;
            GetComponent<AudioSource>().Play();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        GetComponentInChildren<Text>().color = this.NormalColor;
    }

    //Button
    public void OnButtonClicked()
    {
        if (ClickAudio) 
        {
            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Stop();
            }
            GetComponent<AudioSource>().clip = ClickAudio;
            GetComponent<AudioSource>().Play();
        }
    }
}
