/*
 * Drives the return to the main screen when the scene starts. Awake finds the UI camera and turns
 * its blur effect off. Start defers to the end of the first frame, and CheckBattleToMain then
 * opens the main menu, queues either name creation or tutorial setup, and picks which layout to
 * reopen from the battle type held in BattleData. That shared battle type is read and then reset
 * to NONE, so the last battle's mode decides the screen only once.
 */
using UnityEngine;
using System.Collections;
using TCG;

/// <summary>
/// 主界面类
/// </summary>
public class MainUI : MonoBehaviour {

    private UICamera m_cam;

    void Awake()
    {
        // The scene must contain UI Root/Camera0 with both a UICamera and a CameraEffectBlur on
        // it. Awake runs before any Start, so the blur is already off before layouts open.
        m_cam = GameObject.Find("UI Root/Camera0").GetComponent<UICamera>();
        m_cam.GetComponent<CameraEffectBlur>().enabled = false;
    }

    void Start()
    {
        StartCoroutine(DoLater());
    }

    IEnumerator DoLater()
    {
        // Waiting for end of frame lets every Start in this frame finish before layouts are
        // opened.
        yield return new WaitForEndOfFrame();

        CheckBattleToMain();
    }

    public void CheckBattleToMain()
    {
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutMainMenu, false);

        //头像界面,名称还没取到
        if (string.IsNullOrEmpty(Globals.Instance.m_userData.realName))
        {
            // An empty real name takes priority: the name popup is queued and tutorial setup is
            // skipped on this pass.
            Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CREATE_NAME);
        }
        //新手引导
        else if (!Singleton<TeachManager>.Instance.m_bInit)
        {
            Singleton<TeachManager>.Instance.SetMainTeachData();
        }

        // The battle type is overridden only when all three hold: the tutorial is initialised, the
        // main-tutorial step 0 is absent, and no battle entry info is held. It becomes PVE while
        // IsAllBattleTeachComplete(false) is false. It becomes NONE, which reaches the default PvP
        // menu, while only IsAllBattleTeachComplete(true) is false.
        if (Singleton<TeachManager>.Instance.m_bInit && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 0) && BattleData.Instance.m_battleEnterInfo == null)
        {
            string strState = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);

            if (Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(false) == false)
            {
                BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_PVE;
            }
            else if (Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true) == false)
            {
                BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_NONE;
            }
        }

        Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.PVP_SEASON, false, true);

        bool bIsTeaching = false;
        // Chooses the screen to return to. Example: after a PVE battle whose entry info has
        // uiBackType GAL, the GAL layout opens. With no entry info, the scenario module is reset
        // with Init(0, -1), the PVE layout opens and bIsTeaching becomes true.
        switch (BattleData.Instance.m_battleType)
        {
            case BATTLE_TYPE.BATTLE_PVE:
                if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.GAL)
                {
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGalUI, false);
                }
                else if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.PVPMENU)
                {
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, false);
                }
                else if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.Guild)
                {
                    var obj = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, false);
                    Singleton<DataInjector>.Instance.Inject(obj);
                }
                else
                {
                    DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>().Init(0, -1);
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, false);
                    bIsTeaching = true;
                }
                break;
            case BATTLE_TYPE.BATTLE_FRIEND:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend, false);
                break;
            case BATTLE_TYPE.BATTLE_PVP:
            case BATTLE_TYPE.BATTLE_TEAM:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, false);
                //晨练 -> 限定推送刷新
                EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_CHALLANE);
                break;
            case BATTLE_TYPE.BATTLE_ARENA:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI, false);
                break;
            default:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, false);            
                break;
        }


        // After this reset, a later call with no new battle falls to the default case and opens
        // the PvP menu.
        BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_NONE;

        //打完一局如果没有跳转新手引导，并且满足条件则打开新手指引
        if (!bIsTeaching)
        {
            // The tutorial start flag is set only when the fallback PVE branch did not open the
            // PVE layout.
            Singleton<TeachManager>.Instance.m_bIsStart = true;
        }

        var record = Globals.Instance.m_isRecord;
        if (record)
        {
            // When the record flag is set, the deck store opens last, on top of the chosen return
            // screen.
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true);
        }

    }

}
