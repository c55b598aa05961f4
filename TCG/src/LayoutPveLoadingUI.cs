/*
 * Drives the loading screen shown before the battle scene. Once the animator's Wait state has
 * finished, Update starts a single asynchronous load with activation held back, mirrors its
 * progress on the slider, and plays the Out animation once progress counts as complete. The scene
 * is only allowed to activate after WaitOut has finished.
 */
using UnityEngine;
using System.Collections;

public class LayoutPveLoadingUI : MonoBehaviour
{
	AsyncOperation asyn;
	UISlider m_sliLoading;
	float fprogess = 0f;
    Animator m_aniPVELoad;

    private GameObject m_obj;
    private bool m_isLoad= true;
	// Use this for initialization

	void Awake ()
    {
        m_obj = this.gameObject;
        m_sliLoading = MGUtility.GetCompt<UISlider>(m_obj, "SliderLoading");
        m_aniPVELoad = m_obj.GetComponent<Animator>();
	}

    void Start ()
    {
        UILabel labName = MGUtility.GetCompt<UILabel>(gameObject, "Label");
        labName.text = MessageManager.Instance.GetMessageInfo(2921);
    }

	// Update is called once per frame
	void Update ()
    {


        if (m_aniPVELoad.GetCurrentAnimatorStateInfo(0).IsName("Wait") && m_aniPVELoad.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            // m_isLoad makes the load start only once. The coroutine assigns asyn before its first
            // yield, so the read below already sees it on the same frame.
            if (m_isLoad)
            {
                m_isLoad = false;
                StartCoroutine(LoadPVEScene());
            }

            fprogess = asyn.progress;

            // With activation held back, Unity's progress stops at 0.9, so anything above 0.85 is
            // snapped to 1 to fill the slider and trigger the Out step.
            if (fprogess > 0.85f)
                fprogess = 1f;
            
            m_sliLoading.value = fprogess;
        }

        if (fprogess == 1f)
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniPVELoad, "Out", true);

        if (m_aniPVELoad.GetCurrentAnimatorStateInfo(0).IsName("WaitOut") && m_aniPVELoad.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            asyn.allowSceneActivation = true;
	}


    IEnumerator LoadPVEScene()
    {
        asyn = Application.LoadLevelAsync("SceneBattle");

        asyn.allowSceneActivation = false;

        yield return asyn;

    }
}
