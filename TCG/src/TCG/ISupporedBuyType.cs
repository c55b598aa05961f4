/*
 * Buy options for an item: the supported currencies, prices as strings and as ints, and reactive
 * cost and affordability state.
 */
using UniRx;

namespace TCG
{
  public interface ISupporedBuyType
  {
    bool SupportRmbBuy { get; }

    bool SupportGoldBuy { get; }

    bool SupportAll { get; }

    string StrRmb { get; }

    string StrGold { get; }

    int Rmb { get; }

    int Gold { get; }

    int Recommend { get; }

    /// <summary>
    /// The enable flags are declared in the order 1, 3, 2. Only Cost1 and Cost3 have reactive text
    /// and affordability properties.
    /// </summary>
    bool Cost1Enable { get; }

    bool Cost3Enable { get; }

    bool Cost2Enable { get; }

    IReadOnlyReactiveProperty<string> Cost1 { get; }

    IReadOnlyReactiveProperty<string> Cost3 { get; }

    IReadOnlyReactiveProperty<bool> CanBuy { get; }

    IReadOnlyReactiveProperty<bool> Cost1Afford { get; }

    IReadOnlyReactiveProperty<bool> Cost3Afford { get; }
  }
}
