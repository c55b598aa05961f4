/*
 * Binds an info object and two popup-list filters under ReplayContainer, plus a replay toggle
 * outside that container; this interface does not extend IComBindExtension.
 */
using UnityEngine;


 public interface ILayoutDeckStore
    {
        [BindTargetAttribute("MainWidget/ReplayContainer/ReplayDeckInfo")]
        UnityEngine.GameObject m_DeckInfoObj { get; }
        [BindTargetAttribute("MainWidget/ReplayContainer/FilterContainer/HeroListBtn")]
        UIPopupList m_HeroPopupList { get; }
        [BindTargetAttribute("MainWidget/ReplayContainer/FilterContainer/StairListBtn")]
        UIPopupList m_StairPopupList { get; }
        [BindTargetAttribute("MainWidget/ReplayBtn")]
        UIToggle m_ReplayBtn { get; }
    }
