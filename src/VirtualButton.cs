/*
 * Turns an on-screen UI button into simulated input for Root.Input, using the button AxisName or
 * the key KeyName depending on Type. On press, the axis named AxisName becomes 1, or -1 when
 * IsNegative, and the button or key gets false, false. On release and on click, the axis goes back
 * to 0 and the first flag is true. The second flag is true on click and, on release, is copied
 * from the current GetButtonDown or GetKeyDown value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rentavia.GameSystem.Core;

public class VirtualButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    public VirtualButtonType Type;
    public string AxisName = string.Empty;
    public bool IsNegative;
    public KeyCode KeyName;

    // Use this for initialization
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(delegate { OnClick(); });
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    //Functions
    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("PointerEnter");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("PointerExit");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("PointerUp");
        if (Type == VirtualButtonType.Button)
        {
            // On release the second flag repeats the current down state instead of forcing it.
            // OnClick, registered in Start on the Button's onClick, sets that flag to true.
            Root.Input.SetButton(AxisName, true, Root.Input.GetButtonDown(AxisName));
            Root.Input.SetAxis(AxisName, 0.0f);
        }
        else
        {
            Root.Input.SetKey(KeyName, true, Root.Input.GetKeyDown(KeyName));
            Root.Input.SetAxis(AxisName, 0.0f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("PointerDown");
        if (Type == VirtualButtonType.Button)
        {
            Root.Input.SetButton(AxisName, false, false);
            Root.Input.SetAxis(AxisName, (IsNegative) ? -1.0f : 1.0f);
        }
        else
        {
            Root.Input.SetKey(KeyName, false, false);
            Root.Input.SetAxis(AxisName, (IsNegative) ? -1.0f : 1.0f);
        }
    }

    public void OnClick()
    {
        Debug.Log("Clicked");
        if (Type == VirtualButtonType.Button)
        {
            Root.Input.SetButton(AxisName, true, true);
            Root.Input.SetAxis(AxisName, 0.0f);
        }
        else
        {
            Root.Input.SetKey(KeyName, true, true);
            Root.Input.SetAxis(AxisName, 0.0f);
        }
    }
}
