/*
 * A writer states its encoding, content type and file extension, and serializes objects to text.
 */
using System.IO;
using System.Text;

namespace Pathfinding.Serialization.JsonFx
{
  public interface IDataWriter
  {
    Encoding ContentEncoding { get; }

    string ContentType { get; }

    string FileExtension { get; }

    void Serialize(TextWriter output, object data);
  }
}
