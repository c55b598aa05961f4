using System.Collections.Generic;
using UnityEngine;

namespace TCG
{
    /// <summary>
    /// The guild chat list: UpdateList rebuilds its children from the guild's messages, one item a
    /// message in list order, chosen by the message's kind: a soul trade order, the player's own
    /// words or another member's, a shared deck, a challenge, a challenge's result or a join request.
    /// </summary>
    public class GuildChatListControl : MonoBehaviour
    {
        public void UpdateList(List<IDataModule> list)
        {
            for (int i = transform.childCount - 1; i >= 0; --i)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; ++i)
            {
                string itemPath = ItemPath(list[i]);
                if (itemPath == null)
                {
                    continue;
                }
                GameObject item = Singleton<UIManager>.Instance.Popup(itemPath, list[i]);
                item.transform.parent = transform;
                // Zero-padded, so the table's order by name is the list's order.
                item.name = i.ToString("D4");
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
            }
        }

        private static string ItemPath(IDataModule module)
        {
            if (module is ChangeSoulInfoData)
            {
                return TemplateGuildChatOrderItem.RES_PATH;
            }
            GuildInteractiveData data = module as GuildInteractiveData;
            if (data == null)
            {
                return null;
            }
            switch ((GuildInteractiveData.RTYPE)data.rtype.Value)
            {
                case GuildInteractiveData.RTYPE.CHAT:
                    return data.uid.Value == Globals.Instance.m_userData.m_nUserID ? TemplateGuildChatMyWordItem.RES_PATH : TemplateGuildChatOthersWordItem.RES_PATH;
                case GuildInteractiveData.RTYPE.SHARE:
                    return TemplateGuildChatShareItem.RES_PATH;
                case GuildInteractiveData.RTYPE.BATTLE:
                    return TemplateGuildChatVSItem.RES_PATH;
                case GuildInteractiveData.RTYPE.BATTLE_RESULT:
                    return TemplateGuildChatVSResultItem.RES_PATH;
                case GuildInteractiveData.RTYPE.APPLY:
                    return TemplateGuildChatApply.RES_PATH;
            }
            return null;
        }
    }
}
