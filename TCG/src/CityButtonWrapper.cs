using UnityEngine;
using TCG;

/// <summary>
/// Class CityButtonWrapper.
/// </summary>
public class CityButtonWrapper
{

    private GameObject m_ActiveObj;
    private GameObject m_LockObj;

    public static string m_strCityDir = "/UI Root/LayoutMainMenu/MainWidget/ButtonWidget/ButtonDownPanel/Child";
    public static string m_strActive = "/ActiveBtn";
    public static string m_strLock = "/LockState";

    /// <summary>
    /// Indexed by MainMenuToggleType, so its order must match that enum; a value past the end
    /// throws.
    /// </summary>
    string[] strCityBuildingName = { "Battle", "Other", "DeckStore", "Shop", "Guild" };

    /// <summary>
    /// Initializes a new instance of the <see cref="CityButtonWrapper"/> class.
    /// </summary>
    /// <param name="cityBuilding">The city building.</param>
    /// <param name="activeCallBack">The active call back.</param>
    /// <param name="lockCallBack">The lock call back.</param>
    /// <param name="pressCallBack">The press call back.</param>
    public CityButtonWrapper(MainMenuToggleType cityBuilding, UIEventListener.VoidDelegate activeCallBack, UIEventListener.VoidDelegate lockCallBack = null, UIEventListener.BoolDelegate pressCallBack = null)
    {
        // The path is the city folder, building name and child suffix joined, e.g.
        // ".../ChildShop/ActiveBtn".
        m_ActiveObj = GameObject.Find(m_strCityDir + strCityBuildingName[(int)cityBuilding] + m_strActive);
        UIEventListener.Get(m_ActiveObj).onClick = activeCallBack;

        m_LockObj = GameObject.Find(m_strCityDir + strCityBuildingName[(int)cityBuilding] + m_strLock);
        // A null lockCallBack clears any earlier click handler on the lock object.
        UIEventListener.Get(m_LockObj).onClick = lockCallBack;
    }

    /// <summary>
    /// Sets the locked.
    /// </summary>
    /// <param name="locked">if set to <c>true</c> [locked].</param>
    public void SetLocked(bool locked)
    {
        // Locking disables the active button's collider rather than hiding it, and shows the lock
        // overlay.
        m_ActiveObj.GetComponent<BoxCollider>().enabled = !locked;
        m_LockObj.SetActive(locked);
    }
}
