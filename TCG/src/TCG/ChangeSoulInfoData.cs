/*
 * Holds one entry of the guild chat list, with from/to kinds, counts, a start time, the list of
 * changed uids and the owning player's uid and username. Two entries count as equal when uid and
 * username match. PlayerGuildModule.AddChatContent relies on that to find an existing entry and
 * call Update on it instead of adding a second copy.
 */
using System;

namespace TCG
{
    public class ChangeSoulInfoData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> fromKind;

        [InjectData]
        public NumDataHandler<int> remainCount;

        // 已经更换的共鸣卡
        [InjectData]
        public ListDataHandler<int> changeUidList;

        [InjectData]
        public NumDataHandler<int> totalCount;

        [InjectData]
        public NumDataHandler<int> startTime;

        [InjectData]
        public NumDataHandler<int> toKind;

        [InjectData]
        public NumDataHandler<int> uid;

        [InjectData]
        public StrDataHandler username;

        public ChangeSoulInfoData() { }

        public override bool Equals(object obj)
        {
            ChangeSoulInfoData other = obj as ChangeSoulInfoData;
            if (other == null)
            {
                return false;
            }

            // Matching uid and username is enough for equality, even when every other field
            // differs; otherwise base.Equals decides.
            if (uid.Value == other.uid.Value &&
                username.Value == other.username.Value)
            {
                return true;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of the uid and username hashes, with a null username contributing 0, so
            // instances that are equal by uid and username hash alike.
            return uid.Value.GetHashCode() ^ (username.Value == null ? 0 : username.Value.GetHashCode());
        }

        public void Update(object obj)
        {
            // Copies only remainCount and changeUidList from another instance. Null or any other
            // type is ignored, and the identity fields stay as they are.
            ChangeSoulInfoData newCSI = obj as ChangeSoulInfoData;
            if (newCSI == null)
            {
                return;
            }
            remainCount.Value = newCSI.remainCount.Value;
            changeUidList.Value = newCSI.changeUidList.Value;
        }
    }
}
