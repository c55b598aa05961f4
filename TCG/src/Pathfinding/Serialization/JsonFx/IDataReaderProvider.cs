/*
 * Picks an IDataReader from a Content-Type header string.
 */
namespace Pathfinding.Serialization.JsonFx
{
  public interface IDataReaderProvider
  {
    IDataReader Find(string contentTypeHeader);
  }
}
