/*
 * Hides a UI highlight until a matching show event arrives. On awake it subscribes to show and
 * hide events, and on destroy it unsubscribes. Only instances whose m_LightPointType matches the
 * event's type change visibility.
 */
using UnityEngine;

public class TemplateLightPoint : TemplateBase
{
	public UIDefine.UILightPointType m_LightPointType;
	GameObject m_obj;
	
	public TemplateLightPoint() : base(UIDefine.UI_DEPTH.TEMPLATE){}
	
	protected override void OnSafeAwake() {
		m_obj = gameObject;
		m_obj.SetActive (false);
		EventManager.RegisterEvent (GameEvent.EventType.UI_SHOW_LIGHTPOINT, OnShowLightPoint, false);
		EventManager.RegisterEvent (GameEvent.EventType.UI_HIDE_LIGHTPOINT, OnHideLightPoint, false);
	}

	protected override void OnSafeDestroy() {
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_SHOW_LIGHTPOINT, OnShowLightPoint);
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_HIDE_LIGHTPOINT, OnHideLightPoint);
	}

	private void OnShowLightPoint(object[] args){
		// The first argument must be a boxed int, because it is unboxed as int before the enum
		// cast.
		var type = (UIDefine.UILightPointType)(int)args[0];
		if(m_LightPointType == type)
			m_obj.SetActive (true);
	}

	private void OnHideLightPoint(object[] args){
		var type = (UIDefine.UILightPointType)(int)args[0];
		if(m_LightPointType == type)
			m_obj.SetActive (false);
	}
}
