/*
 * Holds one guild chat-list message. Its rtype selects one of the RTYPE kinds: chat, share,
 * battle, battle result or apply. It also carries sender, opponent, winner, hero, deck name, chat
 * time and stair fields. The Equals rules here decide which incoming messages PlayerGuildModule
 * treats as already present, and which existing ones it removes.
 */
using System;

namespace TCG
{
    public class GuildInteractiveData : DataContainer
    {
        /// <summary>
        /// These values are stored as plain ints in rtype and compared after casting.
        /// </summary>
        public enum RTYPE
        {
            CHAT = 1,
            SHARE = 2,
            BATTLE = 3,
            BATTLE_RESULT = 4,
            APPLY = 5,
        }

        [InjectData]
        public StrDataHandler chat;

        [InjectData]
        public StrDataHandler groupCardName;

        [InjectData]
        public NumDataHandler<int> guildInfoIndex;

        [InjectData]
        public NumDataHandler<int> heroId;

        [InjectData]
        public NumDataHandler<int> rtype;

        [InjectData]
        public NumDataHandler<int> uid;

        [InjectData]
        public StrDataHandler username;

        [InjectData]
        public NumDataHandler<int> oppUid;

        [InjectData]
        public StrDataHandler oppUsername;

        [InjectData]
        public NumDataHandler<int> winner;

        // 聊天时间
        [InjectData]
        public NumDataHandler<int> chatTime;

        [InjectData]
        public NumDataHandler<int> stair;

        [InjectData]
        public NumDataHandler<int> stairScore;

        public GuildInteractiveData() { }

        public override bool Equals(object obj)
        {
            GuildInteractiveData other = obj as GuildInteractiveData;
            if (other == null)
            {
                return false;
            }

            // Two BATTLE messages match whenever their uids are the same, whatever their opponent
            // or other fields.
            if (rtype.Value == (int)RTYPE.BATTLE && other.rtype.Value == (int)RTYPE.BATTLE)
            {
                return uid.Value == other.uid.Value;
            }
            else if (rtype.Value == (int)RTYPE.APPLY && other.rtype.Value == (int)RTYPE.APPLY)
            {
                // Any two APPLY messages match regardless of sender. As a result, AddChatContent
                // keeps only one APPLY entry, and RemoveChatContent given one APPLY message
                // removes all of them.
                return true;
            }
            
            // Mixed kinds and every other kind fall back to base equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
