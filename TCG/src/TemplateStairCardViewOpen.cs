/*
 * Caches the Animator on its own game object when it awakes, and uses TEMPLATE UI depth.
 */
using UnityEngine;

public class TemplateStairCardViewOpen : TemplateBase
{

    private GameObject m_obj;

    public TemplateStairCardViewOpen()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    private Animator ani;

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        ani = m_obj.GetComponent<Animator>();
    }

    public void AddNewBag()
    {
    }
}
