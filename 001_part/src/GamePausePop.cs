/*
 * Drives the pause popup that GamePause creates. A click on resume is accepted only when a raycast
 * from the pointer hits a collider outside the Default layer. When it is accepted, background
 * audio comes back and the resumeGame callback runs, and only if that callback is set is the popup
 * unregistered and destroyed.
 */
using UnityEngine;

public class GamePausePop : MonoBehaviour {
    public UIButton exit;
    public UIButton resume;
    public UIButton restart;

    /// <summary>
    /// Assigned by GamePause.ShowPauseGUI after the popup is created.
    /// </summary>
    public Resume resumeGame;
    public ShowBuffRoot buffRoot;

    void Awake() {
        Init();
    }

    // Use this for initialization
    void Init() {
        GetCommponent temp = GetComponent<GetCommponent>();
        // Buttons come from GetCommponent slots 0 to 2. Only resume gets a click handler here.
        exit = temp.GetDefaultGB<UIButton>(0);
        resume = temp.GetDefaultGB<UIButton>(1);
        restart = temp.GetDefaultGB<UIButton>(2);
    }

    void Start() {
        buffRoot = GameObject.FindGameObjectWithTag("ShowBuff").GetComponent<ShowBuffRoot>();
        ApplicationFacade.GetInstance().RegisterMediator(new GamePausePopMediator(GamePausePopMediator.NAME, this));

        resume.GetComponent<UIEventListener>().onClick = onResume;
    }

    void onResume(GameObject ob) {
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // If the ray hits nothing, or hits an object on the Default layer, the click is ignored.
        if (Physics.Raycast(ray, out hit)) {
            if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Default")) {
                return;
            }

            ResumeBgMusic();
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
            // Without a callback, the music still comes back but the popup stays open.
            if (resumeGame != null) {
                resumeGame(Time.realtimeSinceStartup);
                GameUtils.removePopupComponent(gameObject);

                System.GC.Collect();
                Destroy(gameObject);
            }
        }
    }

    private void ResumeBgMusic() {
        if (AudioMngr.GetInstance().bgMusicON) {
            // Sets back to 10 only the channels the player has switched on; GamePause muted both
            // channels to 0.
            AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGMUSIC, 10);
        }

        if (AudioMngr.GetInstance().bgEffectON) {
            AudioMngr.GetInstance().SetVolume(AudioMngr.EffectType.BGEFFCT, 10);
        }

    }

    void OnDestroy() {
        ApplicationFacade.GetInstance().RemoveMediator(GamePausePopMediator.NAME);
    }

    public void DestorySelf() {
        Destroy(gameObject);
    }

    public delegate void Resume(float time);
}
