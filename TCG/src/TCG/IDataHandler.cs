/*
 * A named value exposed as object, so callers must cast it.
 */
namespace TCG
{
  public interface IDataHandler
  {
    string Name { get; }

    object Value { get; }
  }
}
