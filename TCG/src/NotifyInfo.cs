using System.Collections.Generic;

/// <summary>
/// The queue of notices (ids of the notice table) waiting to be shown, oldest first.
/// </summary>
public class NotifyInfo
{
    readonly Queue<int> m_queueNotify = new Queue<int>();

    /// <summary>
    /// Gives -1 when no notice waits.
    /// </summary>
    public int PopNotify()
    {
        return m_queueNotify.Count > 0 ? m_queueNotify.Dequeue() : -1;
    }
}
