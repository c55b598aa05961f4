/*
 * Sizes a speech frame sprite around its label after wrapping the label text to a fixed number of
 * characters per line.
 */
using UnityEngine;

public class TemplateLabelandFram : TemplateBase 
{
    public UISprite m_TalkFram;
    public UILabel m_TalkLab;
    public int m_widthcomfirm;//边框相比文本的宽度
    public int m_highcomfirm;//边框相比文本的高度
    public int m_labelnumaline;//对话文本每行多少字

    public bool m_islimit;

	public TemplateLabelandFram()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

    protected override void OnSafeStart()
    {
        Rebind();
    }

    public void Rebind()
    {
        // Does nothing while either widget is unset or no line length is given.
        if (m_TalkFram == null || m_TalkLab == null || m_labelnumaline == 0)
            return;

        m_TalkLab.text = Singleton<UIToolsClass>.Instance.GetNewlineString(m_TalkLab.text, m_labelnumaline, "\n");

        m_TalkFram.height = m_TalkLab.height + m_highcomfirm;

        // Height is label height plus m_highcomfirm; width is label width plus m_widthcomfirm,
        // e.g. 200 + 20 = 220, or m_widthcomfirm alone when m_islimit is set.
        if (!m_islimit)
        {
            m_TalkFram.width = m_TalkLab.width + m_widthcomfirm;
        }
        else
        {
            m_TalkFram.width = m_widthcomfirm;
        } 
    }

}
