/*
 * Applies the server's seven-day login reward state to the per-day SevenBagInfo table shared
 * through StaticData. It sets the finished and has-new flags and then pushes the has-new flag into
 * the seven-day red point.
 */
using System.Collections.Generic;
using TCG;
using teltaRix;

public class SevenBagMgr : DataContainer
{
    public int GetCount;
    public int CanGetNum;
    public NumDataHandler<bool> isSevenBagOver;
    public NumDataHandler<bool> isHaveNew;
    public SevenBagInfo _curbag = new SevenBagInfo();

    public SevenBagMgr()
    {
    }

    public Dictionary<int, SevenBagInfo> _seveninfos
    {
        get { return StaticData.ms_SevenInfo; }
    }

    public void ProcessLevelReward(S2C_LvRewardInfo netProto)
    {
        for (int i = 0; i < _seveninfos.Count; i++)
        {
            int day = i + 1;
            // Days are keys 1..Count; with 3 claimed and 1 claimable, days 1–3 are retrieved and
            // days 1–4 are retrievable.
            _seveninfos[day].CanRetrive.Value = day <= netProto.sevenRewardCount + netProto.canGetReward;
            _seveninfos[day].HasRetrive.Value = day <= netProto.sevenRewardCount;
        }

        isSevenBagOver.Value = netProto.sevenRewardCount >= 7;
        // Only a claimable count of exactly 1 counts as new.
        isHaveNew.Value = netProto.canGetReward == 1;

        CheckRedPoint();
    }

    private void CheckRedPoint()
    {
        RedPointModule redPointModule = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        if (redPointModule.redPointList != null)
        {
            RedPointData data = new RedPointData(RedPointData.Type.GiftReward_SevenDay, 0, isHaveNew.Value ? 1 : 0);
            redPointModule.UpdateRedPointData(data);
        }
    }

    public void Inject(ViewMediator target)
    {
    }
}
