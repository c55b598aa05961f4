/*
 * Holds one floating combat number: its value, type, spawned UI object, animation and completion
 * callback, filled by SetData and released by OnCallBack followed by Destroy.
 */
using UnityEngine;

public class FightNumData
{
    public int m_nNum;
    public GameObject m_obj;
    public System.Action m_callBack;
    public Vector3 m_vecPosition;
    public FightNumManager.NUM_TYPE m_numType;
    public Animation m_animation;

    public FightNumData()
    {
        m_nNum = 0;
        m_obj = null;
        m_callBack = null;
        m_vecPosition = new Vector3();
        m_numType = FightNumManager.NUM_TYPE.NUM_TYPE_NONE;
        m_animation = null;
    }

    public void SetData(int _nNum, FightNumManager.NUM_TYPE _numType, GameObject _obj, Animation _animation, Vector3 _Pos, System.Action _callBack)
    {
        m_nNum = _nNum;
        m_obj = _obj;
        m_numType = _numType;
        m_callBack = _callBack;
        m_vecPosition = _Pos;
        m_animation = _animation;
    }

    /// <summary>
    /// Runs the callback at most once, because clearing it afterwards makes any repeated call do
    /// nothing.
    /// </summary>
    public void OnCallBack()
    {
        if (m_callBack != null)
        {
            m_callBack();
        }

        m_callBack = null;
    }

    /// <summary>
    /// Lerp clamps Time.time to 0..1, so alpha falls from 1 to 0 over the first second of Time.time
    /// and then stays 0; returns true once alpha is zero.
    /// </summary>
    public bool UpdateAlpha()
    {
        float fAlpha = Mathf.Lerp(1.0f, 0.0f, Time.time / 1.0f);
        m_obj.GetComponent<UIWidget>().alpha = fAlpha;
        if (fAlpha > 0.0f)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void Destroy()
    {
        GameObject.Destroy(m_obj);
        m_obj = null;
        m_animation = null;
        m_callBack = null;
    }
}
