/*
 * Lets a type read and write itself through JsonReader and JsonWriter.
 */
namespace Pathfinding.Serialization.JsonFx
{
  public interface IJsonSerializable
  {
    void ReadJson(JsonReader reader);

    void WriteJson(JsonWriter writer);
  }
}
