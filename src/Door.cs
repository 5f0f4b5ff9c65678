using UnityEngine;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Game;

/// <summary>
/// Door the player can open with the Action button. Locked doors need a key item whose DoorID
/// equals ID; opened doors fade the screen and load GotoSceneName.
/// </summary>
public class Door : MonoBehaviour, IPausable 
{
    public string Name = string.Empty;
    /// <summary>
    /// Guarda los nombres de las escenas
    /// </summary>
    public string GotoSceneName = string.Empty;
    public DoorState State = DoorState.Opened;
    public AudioClip AudioOpening;
    public AudioClip AudioLocked;
    public AudioClip AudioClosing;
    public AudioClip AudioUnlocked;
    /// <summary>
    /// Mensaje que aparece cuando se encuentra cerrada la puerta
    /// </summary>
    public string LockedMessage = string.Empty;
    /// <summary>
    /// Mensaje que aparece cuando se abre la puerta
    /// </summary>
    public string UnlockedMessage = string.Empty;
    /// <summary>
    /// Desde donde fue que se llamo a esta escena
    /// </summary>
    public string CameFrom = string.Empty;
    /// <summary>
    /// La posicion a la que entra el jugador
    /// </summary>
    public GameObject EnterPosition;

    /// <summary>
    /// ID guarda el idnetificador unico de la puerta
    /// </summary>
    public int ID = -1;

    /// <summary>
    /// GoToTier guarda el nivel al que te mueves al abrir la puerta
    /// </summary>
    public int GoToTier = -1;

    bool focus = false;
    bool opened = false;

    // Use this for initialization
    void Start ()
    {
        GetComponent<AudioSource>().volume = Root.Preferences.GetParameterValue<float>("SFXVolume", 1.0f);

        // The door whose CameFrom equals the stored SceneName.DoorName from the last door use is
        // the arrival point: the screen starts covered, fades out, and the player is placed at
        // EnterPosition. A door whose CameFrom is empty is never the arrival point.
        if(this.CameFrom != string.Empty && this.CameFrom == Root.Workflow.GetParameterValue<string>("Ingame.CameFrom", string.Empty))
        {
            //play audio
            GetComponent<AudioSource>().clip = AudioClosing;
            Camera.main.GetComponent<CameraFadeController>().FastFadeIn();
            Camera.main.GetComponent<CameraFadeController>().FadeOut();
            Camera.main.GetComponent<Ingame>().Player.transform.position = EnterPosition.transform.position;
            Camera.main.GetComponent<Ingame>().Player.transform.rotation = EnterPosition.transform.rotation;

            GetComponent<AudioSource>().Play();
        }
    }
	
    // Update is called once per frame
    void Update ()
    {
        //If paused, don't continue
        if (Root.GameController.GetCurrentState() == GameState.Paused) return;

        //If we are pressing the Action Button near the door and it isn't active we decide what message we show
        if (Root.Input.GetButtonUp("Action") && focus == true && GetComponent<AudioSource>().isPlaying == false && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled == true && State == DoorState.Locked && HasKey() == true)
        {
            //change color to green
            GetComponent<AudioSource>().clip = AudioUnlocked;
            Camera.main.GetComponent<Ingame>().IngameText.color = Color.green;
            Camera.main.GetComponent<Ingame>().IngameText.text = UnlockedMessage;
            // The key is used only after the message is set; UseKey removes the key and sets State
            // to Opened.
            UseKey();

            //play audio
            if(GetComponent<AudioSource>().clip != null)
            {
                GetComponent<AudioSource>().Play();
            }

            Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = false;
        }
        else if (Root.Input.GetButtonUp("Action") && focus == true && GetComponent<AudioSource>().isPlaying == false && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled == true)
        {
            switch (State)
            {
                case DoorState.Locked: GetComponent<AudioSource>().clip = AudioLocked;
                    Camera.main.GetComponent<Ingame>().IngameText.color = Color.white;
                    Camera.main.GetComponent<Ingame>().IngameText.text = LockedMessage;
                    Debug.Log("DoorLocked");
                    break;
                case DoorState.Opened:
                    GetComponent<AudioSource>().clip = AudioOpening;
                    Camera.main.GetComponent<CameraFadeController>().FadeIn();
                    opened = true;
                    Camera.main.GetComponent<AudioSource>().Stop();
                    Debug.Log("DoorOpened");
                    // Records the scene and object name so the door on the other side with a
                    // matching CameFrom can place the player.
                    Root.Workflow.SetParameter("Ingame.CameFrom", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "." + this.name); 
                    break;
            }

            //play audio
            if (GetComponent<AudioSource>().clip != null)
            {
                GetComponent<AudioSource>().Play();
            }

            Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = false;
        }
        else if (Root.Input.GetButtonUp("Action") && focus == true && GetComponent<AudioSource>().isPlaying == false && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled == false)
        {
            Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = true;
            Camera.main.GetComponent<Ingame>().IngameText.color = Color.white;
            Camera.main.GetComponent<Ingame>().IngameText.text = string.Empty;
        }

        //If the door was opened, when the camera fade is faded out, we change level
        if (opened == true && Camera.main.GetComponent<CameraFadeController>().WasFadedIn() == true)
        {
            Debug.Log("GotoNextScene");
            Root.Workflow.GetCurrentWorkflowElement().ChangeScene(this.GotoSceneName);
        }   
    }

    //Focus System

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") focus = true;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player") focus = false;
    }

    public bool HasKey()
    {
        // An opened door counts as having a key, so UseKey returns without taking anything.
        if (State == DoorState.Opened) return true;

        foreach (Rentavia.GameSystem.Inventory.Item key in Root.Inventory.GetItemsByType(Rentavia.GameSystem.Inventory.ItemType.Key))
        {
            // A key with no DoorID reads as -1, which also matches a door whose ID is still -1.
            if (System.Convert.ToInt32(key.GetParameterValue("DoorID", "-1")) == ID)
                return true;
        }

        return false;
    }

    public void UseKey()
    {
        if (!HasKey() || State == DoorState.Opened) return;

        Rentavia.GameSystem.Inventory.Item key_to_delete = null;
        foreach (Rentavia.GameSystem.Inventory.Item key in Root.Inventory.GetItemsByType(Rentavia.GameSystem.Inventory.ItemType.Key))
        {
            if (System.Convert.ToInt32(key.GetParameterValue("DoorID", "-1")) == ID)
            {
                key_to_delete = key;
                break;
            }
        }

        if (key_to_delete != null) Root.Inventory.RemoveItem(key_to_delete);
        // The tier only moves forward, and -1 turns the change off.
        if (this.GoToTier != -1 && GoToTier > Root.Tiers.GetCurrentTier().Index) Root.Tiers.SetCurrentTier(GoToTier);
        State = DoorState.Opened;
    }

    //Functions
    public void OnPause()
    {
    }
    public void OnResume()
    {
    }
}
