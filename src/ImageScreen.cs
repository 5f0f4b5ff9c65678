/*
 * Shows a texture full screen and can play a clip, then ends the current workflow element when the
 * timer runs out, when the clip stops, or when Cancel is released. Start reads its settings from
 * the current workflow element, using the inspector values as defaults. It loads the texture and
 * clip from Resources and starts playback. Update checks the end conditions on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Rentavia.GameSystem.Core;

public class ImageScreen : MonoBehaviour
{
    public RawImage Image;
    /// <summary>
    /// The value is in milliseconds, because Update adds Time.deltaTime * 1000; the default of 1000
    /// is about one second.
    /// </summary>
    public float ShowTime = 1000.0f;

    public string ImageName = string.Empty;
    public string AudioName = string.Empty;
    /// <summary>
    /// When true, ShowTime is ignored and the screen ends once the AudioSource stops playing; when
    /// false, only the timer or Cancel ends it.
    /// </summary>
    public bool FinishWhenAudioEnds = true;

    private AudioClip Audio;
    private float CurrentTime;


    // Start is called before the first frame update
    void Start()
    {
        GetComponent<AudioSource>().volume = Root.Preferences.GetParameterValue<float>("MusicVolume", 1.0f);
        // Without a RawImage to draw into, the element ends at once and nothing is loaded.
        if (!Image)
        {
            Root.Workflow.GetCurrentWorkflowElement().End(false);
            return;
        }

        ShowTime = Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<float>("ShowTime", ShowTime);
        ImageName = Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<string>("ImageName", ImageName);
        AudioName = Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<string>("AudioName", AudioName);
        FinishWhenAudioEnds = Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<bool>("FinishWhenAudioEnds", FinishWhenAudioEnds);
        
        Image.texture = Resources.Load<Texture>("Textures/" + ImageName);

        Audio = Resources.Load<AudioClip>("Audios/" + AudioName);
        CurrentTime = 0;

        GetComponent<AudioSource>().clip = Audio;

        // A failed Resources.Load gives null, so no clip plays; with FinishWhenAudioEnds true,
        // isPlaying is then false on the first Update and the screen ends straight away.
        if (Audio)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // At 60 frames per second each frame adds about 16.7, so a ShowTime of 1000 is reached
        // after about 60 frames.
        CurrentTime += Time.deltaTime * 1000;
        if (CurrentTime >= ShowTime && !FinishWhenAudioEnds)
        {
            Root.Workflow.GetCurrentWorkflowElement().End(false);
        }
        if (FinishWhenAudioEnds && !GetComponent<AudioSource>().isPlaying)
        {
            Root.Workflow.GetCurrentWorkflowElement().End(false);
        }
        if (Root.Input.GetButtonUp("Cancel"))
        {
            Root.Workflow.GetCurrentWorkflowElement().End(false);
        }
    }
}
