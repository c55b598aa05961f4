/*
 * Makes a clicked GameObject close the window held in m_Target. The handler registered in Start
 * first turns off the blur effect on the UI camera when it exists. It then closes m_Target through
 * its UIBase or, failing that, its TemplateBase. With no target set, a click does nothing.
 */
using UnityEngine;

public class BlockClose : MonoBehaviour {

    public GameObject m_Target;

    void Start()
    {
        // This assignment replaces any onClick handler already set on this object.
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            if(m_Target == null)
            {
                return;
            }

            // The blur is turned off only when "/UI Root/Camera0" is found.
            var cameraObject = GameObject.Find("/UI Root/Camera0");
            var cameraBlurComponent = cameraObject != null ? cameraObject.GetComponent<CameraEffectBlur>() : null;
            if (cameraBlurComponent)
            {
                cameraBlurComponent.enabled = false;
            }

            var uiBase = m_Target.GetComponent<UIBase>();
            if(uiBase != null)
            {
                uiBase.Close();
                return;
            }

            var templateBase = m_Target.GetComponent<TemplateBase>();
            if(templateBase != null)
            {
                templateBase.Close();
                return;
            }
        };
    }
}
