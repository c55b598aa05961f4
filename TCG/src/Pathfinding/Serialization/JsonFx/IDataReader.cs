/*
 * A reader reports its content type and deserializes text into a requested Type.
 */
using System.IO;

namespace Pathfinding.Serialization.JsonFx
{
  public interface IDataReader
  {
    string ContentType { get; }

    object Deserialize(TextReader input, System.Type data);
  }
}
