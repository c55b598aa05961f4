/*
 * Describes an unlockable stage: its ids, display strings and reward ids, plus reactive commands
 * taking bool for consuming gold or diamond.
 */
using System.Collections.Generic;
using UniRx;

namespace TCG
{
  public interface IStageUnlockable
  {
    int TicketID { get; }

    int StageID { get; }

    string StageName { get; }

    string StageIcon { get; }

    string StageTips { get; }

    List<int> rewardId { get; }

    IReactiveCommand<bool> ConsumeGold { get; }

    IReactiveCommand<bool> ConsumeDiamon { get; }
  }
}
