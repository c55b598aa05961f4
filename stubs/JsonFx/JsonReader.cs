// Stand-in for JsonFx's JsonReader: reads real JSON into the caller's type through Newtonsoft.Json; untyped values come back as int/long/double/bool/string, Dictionary<string, object> and List<object>.
using System;
using System.Collections.Generic;

namespace Pathfinding.Serialization.JsonFx
{
    public class JsonReader
    {
        static readonly Newtonsoft.Json.JsonSerializerSettings Settings = new Newtonsoft.Json.JsonSerializerSettings
        {
            Converters = { new PlainObjectConverter() },
            DateParseHandling = Newtonsoft.Json.DateParseHandling.None,
        };

        /// <summary>Reads the JSON text into a T; null or empty text gives default(T).</summary>
        public static T Deserialize<T>(string value)
        {
            if (string.IsNullOrEmpty(value))
                return default(T);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value, Settings);
        }

        /// <summary>Turns a JSON value read where the target type is object into plain values.</summary>
        sealed class PlainObjectConverter : Newtonsoft.Json.JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(object);
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
            {
                return ToPlain(Newtonsoft.Json.Linq.JToken.Load(reader));
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            static object ToPlain(Newtonsoft.Json.Linq.JToken token)
            {
                switch (token.Type)
                {
                    case Newtonsoft.Json.Linq.JTokenType.Object:
                        var dict = new Dictionary<string, object>();
                        foreach (var p in ((Newtonsoft.Json.Linq.JObject)token).Properties())
                            dict[p.Name] = ToPlain(p.Value);
                        return dict;
                    case Newtonsoft.Json.Linq.JTokenType.Array:
                        var list = new List<object>();
                        foreach (var item in (Newtonsoft.Json.Linq.JArray)token)
                            list.Add(ToPlain(item));
                        return list;
                    case Newtonsoft.Json.Linq.JTokenType.Integer:
                        long l = token.ToObject<long>();
                        if (l >= int.MinValue && l <= int.MaxValue)
                            return (int)l;
                        return l;
                    case Newtonsoft.Json.Linq.JTokenType.Float:
                        return token.ToObject<double>();
                    case Newtonsoft.Json.Linq.JTokenType.Boolean:
                        return token.ToObject<bool>();
                    case Newtonsoft.Json.Linq.JTokenType.Null:
                    case Newtonsoft.Json.Linq.JTokenType.Undefined:
                        return null;
                    default:
                        return token.ToString();
                }
            }
        }
    }
}
