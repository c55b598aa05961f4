/*
 * Gives TemplateRankUI four lazily found widgets as extension methods. Each looks up its name in
 * the object's componentCache and searches its fixed path only when the cached reference is null.
 * It then stores the component and returns it cast to its type. A path missing under the transform
 * makes FindChild return null, and the call that follows then throws.
 */
using UnityEngine;

public static class TemplateRankUI_ComExt {
	private const string m_LevelIcon_PATH = "MainWidget/LevelIcon";
	private const string m_LevelIconHL_PATH = "MainWidget/LevelIcon_hl";
	private const string m_NumIcon_PATH = "MainWidget/NumIcon";
	private const string m_RankEXPSlider_PATH = "MainWidget/RankEXPSlider";

	public static UITexture m_LevelIcon(this TemplateRankUI mono) {
        UnityEngine.Object result = null;
		mono.componentCache.TryGetValue("m_LevelIcon", out result);
		if (Equals(null, result)) {
			result = mono.transform.FindChild(m_LevelIcon_PATH).GetComponent<UITexture>();
			mono.componentCache["m_LevelIcon"] = result;
		}
		return result as UITexture;
	}
	
	public static UITexture m_LevelIconHL(this TemplateRankUI mono) {
        UnityEngine.Object result = null;
		mono.componentCache.TryGetValue("m_LevelIconHL", out result);
		if (Equals(null, result)) {
			result = mono.transform.FindChild(m_LevelIconHL_PATH).GetComponent<UITexture>();
			mono.componentCache["m_LevelIconHL"] = result;
		}
		return result as UITexture;
	}
	
	public static UISprite m_NumIcon(this TemplateRankUI mono) {
        UnityEngine.Object result = null;
		mono.componentCache.TryGetValue("m_NumIcon", out result);
		if (Equals(null, result)) {
			result = mono.transform.FindChild(m_NumIcon_PATH).GetComponent<UISprite>();
			mono.componentCache["m_NumIcon"] = result;
		}
		return result as UISprite;
	}
	
	public static UISlider m_RankEXPSlider(this TemplateRankUI mono) {
        UnityEngine.Object result = null;
		mono.componentCache.TryGetValue("m_RankEXPSlider", out result);
		if (Equals(null, result)) {
			result = mono.transform.FindChild(m_RankEXPSlider_PATH).GetComponent<UISlider>();
			mono.componentCache["m_RankEXPSlider"] = result;
		}
		return result as UISlider;
	}
}
