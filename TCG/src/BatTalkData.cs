/// <summary>
/// One line of battle talk shown in a bubble: whose side speaks, the text, the fight position of
/// the speaking monster (0 for the hero portrait) and the bubble frame name.
/// </summary>
public struct BatTalkData
{
    public bool m_bIsSelf;
    public string m_strTalk;
    public int m_nGrid;
    public string m_strFrameName;
}
