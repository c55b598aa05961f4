// Stand-in for JsonFx's JsonWriter: writes an object (its public fields and properties, dictionaries, lists) as real JSON text through Newtonsoft.Json.
namespace Pathfinding.Serialization.JsonFx
{
    public class JsonWriter
    {
        public static string Serialize(object data)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(data);
        }
    }
}
