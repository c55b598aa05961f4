/*
 * Chooses a writer by extension or by Accept and Content-Type headers, and offers a default.
 */
namespace Pathfinding.Serialization.JsonFx
{
  public interface IDataWriterProvider
  {
    IDataWriter DefaultDataWriter { get; }

    IDataWriter Find(string extension);

    IDataWriter Find(string acceptHeader, string contentTypeHeader);
  }
}
