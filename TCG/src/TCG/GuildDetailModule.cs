/*
 * Holds a viewed guild's profile and member list, and answers rank questions about a player in it.
 * Every rank check goes through RetrieveMemberAuthority, which finds the member by uid and reads
 * its power value, using 0 when there is no such member. The checks then compare that number with
 * the Authority ranks. CopyFrom fills this module from the player's own PlayerGuildModule.
 */
namespace TCG
{
    public class GuildDetailModule : DataContainer
    {
        /// <summary>
        /// Cap on members holding the Main rank, used by IsFullGuildManagerNum.
        /// </summary>
        private const int MAIN_MAX_NUM = 5;

        /// <summary>
        /// Ranks stored in GuildMember.power. The checks below compare them as numbers, so the
        /// order Member &lt; Main &lt; Master matters.
        /// </summary>
        public enum Authority
        {
            Member = 1, // 会员
            Main = 2, // 副会长
            Master = 3, // 会长
        }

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
        public NumDataHandler<int> needStair;

        [InjectData]
        public NumDataHandler<int> exp;

        [InjectData]
        public NumDataHandler<int> lv;

        [InjectData]
        public NumDataHandler<bool> isRecruitOpen;

        [InjectData]
        public NumDataHandler<int> guildIconId;

        [InjectData]
        public ListDataHandler<GuildMember> members;

        public GuildDetailModule() {}

        /// <summary>
        /// Copies field by field. guildIconId is not among the copied fields and keeps its earlier
        /// value.
        /// </summary>
        public void CopyFrom(PlayerGuildModule playerGuild)
        {
            this.guildId.Value = playerGuild.guildId.Value;
            this.guildName.Value = playerGuild.guildName.Value;
            this.icon.Value = playerGuild.icon.Value;
            this.qq.Value = playerGuild.qq.Value;
            this.notice.Value = playerGuild.notice.Value;
            this.needStair.Value = playerGuild.needStair.Value;
            this.members.Value = playerGuild.members.Value;
            this.lv.Value = playerGuild.lv.Value;
            this.exp.Value = playerGuild.exp.Value;
            this.isRecruitOpen.Value = playerGuild.isRecruitOpen.Value;
        }

        public GuildMember RetrieveMember(int playerId)
        {
            // Returns the first member whose uid equals playerId, or null when the list is null or
            // nobody matches. Uid 0 never matches, so RetrieveMember(0) is always null.
            if (members.Value != null)
            {
                return members.Value.Find((GuildMember member) =>
                {
                    return (member.uid.Value == playerId) && (member.uid.Value != 0);
                });
            }
            return null;
        }

        /// <summary>
        /// Non-members yield 0, which is below every Authority rank, so every check below returns
        /// false for them.
        /// </summary>
        private int RetrieveMemberAuthority(int playerId)
        {
            GuildMember member = this.RetrieveMember(playerId);
            if (member != null)
            {
                return member.power.Value;
            }
            return 0;
        }

        public bool IsGuildMember(int playerId)
        {
            return this.RetrieveMemberAuthority(playerId) >= (int)Authority.Member;
        }

        public bool IsGuildManager(int playerId)
        {
            // True for any power above Member, so both Main and Master count as managers: a power
            // of 2 or 3 passes, while 1 or 0 does not.
            return this.RetrieveMemberAuthority(playerId) > (int)Authority.Member;
        }

        public bool IsGuildMaster(int playerId)
        {
            return this.RetrieveMemberAuthority(playerId) == (int)Authority.Master;
        }

        public bool IsGuildAuthority(int playerId, Authority authority)
        {
            // Exact match only; for example, a Master checked against Main returns false.
            return this.RetrieveMemberAuthority(playerId) == (int)authority;
        }

        /// <summary>
        /// 是否满副会长人数
        /// </summary>
        /// <returns></returns>
        public bool IsFullGuildManagerNum()
        {
            // A null member list reports full, so callers see no room for another Main.
            if (members.Value == null)
                return true;

            int mainNum = 0;
            foreach (var member in members.Value)
            {
                if(member.power.Value == (int)Authority.Main)
                    mainNum++;
            }

            // Example: four Main members give 4 >= 5, which is false; a fifth makes it true.
            // Members with the Master rank are not counted.
            return mainNum >= MAIN_MAX_NUM;
        }
    }
}
