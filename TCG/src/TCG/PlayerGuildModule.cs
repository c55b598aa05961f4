/*
 * Holds the player's own guild: profile fields, members, applications, and a mixed chat list of
 * interactive and ChangeSoulInfoData messages. It also holds the player's trade and challenge
 * state. Chat handling depends on each message type's Equals. AddChatContent skips a message when
 * an existing entry equals it, RemoveChatContent drops every entry equal to a given message, and
 * SortChatContent moves ChangeSoulInfoData entries after all others. QuitGuild sets guildId to 0,
 * and IsMyGuild never matches 0.
 */
using System.Collections.Generic;

namespace TCG
{
    public class PlayerGuildModule : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> guildId;

        [InjectData]
        public StrDataHandler guildName;

        [InjectData]
        public NumDataHandler<int> icon;

        [InjectData]
        public NumDataHandler<int> qq;

        [InjectData]
        public StrDataHandler notice;

        [InjectData]
        public NumDataHandler<bool> isRecruitOpen;

        [InjectData]
        public NumDataHandler<int> needStair;

        [InjectData]
        public NumDataHandler<int> exp;

        [InjectData]
        public NumDataHandler<int> lv;

        [InjectData]
        public NumDataHandler<int> guildIconId;

        [InjectData]
        public ListDataHandler<GuildMember> members;

        [InjectData]
        public ListDataHandler<GuildApplyInfoData> applyList;

        // 军团交互消息
        [InjectData]
        public ListDataHandler<IDataModule> chatList;

        [InjectData]
        public NumDataHandler<int> selfTradeRemainCout;

        [InjectData]
        public NumDataHandler<int> selfTradeStartTime;

        [InjectData]
        public NumDataHandler<int> selfChallengeStatus;

        public PlayerGuildModule() {}

        /// <summary>
        /// Resets only guild identity, the chat list, and the self trade and challenge fields.
        /// Members, applyList, lv and the other profile fields keep their values.
        /// </summary>
        public void QuitGuild()
        {
            guildId.Value = 0;
            guildName.Value = null;
            chatList.Value = null;
            // 玩家易魂次数
            selfTradeRemainCout.Value = 0;
            selfTradeStartTime.Value = 0;
            selfChallengeStatus.Value = 0;
        }

        public void AddChatContent(IDataModule[] list)
        {
            if (chatList.Value == null)
            {
                // With no list yet, the whole array is copied in without any duplicate check.
                chatList.Value = new List<IDataModule>(list);
            }
            else
            {
                foreach (var module in list)
                {
                    bool isAdd = true;
                    // Equality is asked of the existing entry, so that entry's type decides. A
                    // ChangeSoulInfoData with the same uid and username is updated in place; any
                    // other match is simply not added.
                    foreach (var chat in chatList.Value)
                    {
                        if (chat.Equals(module))
                        {
                            if (chat is ChangeSoulInfoData)
                            {
                                (chat as ChangeSoulInfoData).Update(module);
                            }
                            isAdd = false;
                            break;
                        }
                    }
                    if (isAdd)
                    {
                        chatList.Add(module);
                    }
                }
            }
        }

        public void RemoveChatContent(IDataModule[] list)
        {
            if (chatList.Value == null)
            {
                return;
            }
            // Removes every existing entry that equals the given module, searching backward so
            // removals do not skip items. For example, one APPLY GuildInteractiveData removes all
            // APPLY entries.
            foreach (var module in list)
            {
                for (int i = chatList.Value.Count - 1; i >= 0; --i)
                {
                    var chat = chatList.Value[i];
                    if (chat.Equals(module))
                    {
                        chatList.Remove(chat);
                    }
                }
            }
        }

        public void SortChatContent()
        {
            if (chatList.Value == null)
            {
                return;
            }
            // Pulls ChangeSoulInfoData entries out and appends them after the rest, keeping the
            // other entries in their order.
            List<IDataModule> changeSoulList = new List<IDataModule>();
            for (int i = chatList.Value.Count - 1; i >= 0; --i)
            {
                var chat = chatList.Value[i];
                if (chat is ChangeSoulInfoData)
                {
                    chatList.Remove(chat);
                    changeSoulList.Add(chat);
                }
            }
            // The entries were collected from the back, so they come back in reverse order; for
            // example, [A, S1, B, S2] becomes [A, B, S2, S1].
            for (int i = 0; i < changeSoulList.Count; ++i)
            {
                chatList.Add(changeSoulList[i]);
            }
        }

        public bool IsMyGuild(int guildId)
        {
            // A stored guildId of 0 never matches, even when 0 is passed.
            return this.guildId.Value == guildId && this.guildId.Value != 0;
        }
    }
}
