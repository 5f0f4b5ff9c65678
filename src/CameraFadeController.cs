/*
 * Fades a full-screen RawImage by moving its alpha each frame toward a target outside the visible
 * range: 2 when fading in, which covers the screen, and -1 when fading out. FadeIn and FadeOut
 * only set the direction. Update moves alpha until it crosses 1 or 0 and then stops. WasFadedIn
 * and WasFadedOut test the same thresholds, so callers can poll them to learn that a fade has
 * finished. FastFadeIn and FastFadeOut jump straight past the threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFadeController : MonoBehaviour 
{
    public Color FadeColor = Color.black;
    public float FadingSpeed = 10.0f;
 
    public RawImage FadeImage; //The alpha of the image will be modified to make it fade in and out.
 
    private Color current_fade_color = Color.black;
    private CameraFadingType fading_type = CameraFadingType.None;
 
    void Start() {
        FadeImage.color = FadeColor;
        current_fade_color = FadeColor;
    }   
 
    void Update()
    {
        //If fading_type is none, don't do anything.
        if(fading_type == CameraFadingType.None)return;
 
        current_fade_color = FadeImage.color;
        if(fading_type == CameraFadingType.In)
        {   
            // The target is 2 rather than 1 so that alpha really passes 1.0 and the fade can stop;
            // a gradual approach to 1 would reach it only in the limit. Fading out targets -1
            // below 0 for the same reason.
            current_fade_color.a = iTween.FloatUpdate(FadeImage.color.a, 2.0f, FadingSpeed);
            FadeImage.color = current_fade_color;     
            if(FadeImage.color.a > 1.0f)
            {
                fading_type = CameraFadingType.None;
            }       
        }
        else
        {
            current_fade_color.a = iTween.FloatUpdate(FadeImage.color.a, -1.0f, FadingSpeed);
            FadeImage.color = current_fade_color;
            if(FadeImage.color.a < 0.0f)
            {
                fading_type = CameraFadingType.None;
            }
        }
    }
 
    public void FadeIn()
    {
        fading_type = CameraFadingType.In;
    }
    public void FadeOut()
    {
        fading_type = CameraFadingType.Out;
    }  
 
    public bool WasFadedIn()
    {
        if(FadeImage.color.a > 1.0f)return true;
        else return false;
    }
    public bool WasFadedOut()
    {
        if(FadeImage.color.a < 0.0f)return true;
        else return false;
    }
    public bool IsFading()
    {
        if(fading_type == CameraFadingType.None)return false;
        else return true;
    }
    public void FastFadeIn()
    {
        current_fade_color.a = 2.0f;
        FadeColor = current_fade_color;
        FadeImage.color = FadeColor;
    }
    public void FastFadeOut()
    {
        current_fade_color.a = -1.0f;
        FadeColor = current_fade_color;
        FadeImage.color = FadeColor;
    }
}
