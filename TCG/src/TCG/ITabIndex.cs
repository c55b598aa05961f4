/*
 * A tab with an index, an id and a name; Assign<T> returns an ITabIndex.
 */
namespace TCG
{
  public interface ITabIndex
  {
    int TabIndex { get; }

    ITabIndex Assign<T>();

    int ID { get; }

    string Name { get; }
  }
}
