// Stand-in for the game server (part of the stubs/GameServer console program): builds the
// protocol messages (teltaRix) from the player's state kept as JSON, and turns requests into JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public static class Messages
    {
        static readonly Assembly Proto = typeof(IProto).Assembly;

        public static Type Find(string name)
        {
            return name == null ? null : Proto.GetType("teltaRix." + name);
        }

        /// <summary>
        /// Reads a request's bytes into its message type; null when the type is unknown or the
        /// request has no body.
        /// </summary>
        public static object Parse(string typeName, byte[] body)
        {
            Type t = Find(typeName);
            if (t == null || body == null || body.Length == 0)
            {
                return t == null ? null : Activator.CreateInstance(t);
            }
            return Activator.CreateInstance(t, body);
        }

        /// <summary>
        /// A message of type t whose fields take the values that json names (missing ones keep
        /// their defaults).
        /// </summary>
        public static object Build(Type t, JsonNode json)
        {
            object o = Activator.CreateInstance(t);
            JsonObject obj = json as JsonObject ?? new JsonObject();
            foreach (var kv in obj)
            {
                PropertyInfo p = t.GetProperty(kv.Key);
                if (p == null || kv.Value == null)
                {
                    continue;
                }
                Type pt = p.PropertyType;
                if (pt.IsGenericType && pt.GetGenericTypeDefinition() == typeof(List<>))
                {
                    Type et = pt.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(pt);
                    foreach (JsonNode item in kv.Value.AsArray())
                    {
                        list.Add(Value(et, item));
                    }
                    if (p.CanWrite)
                    {
                        p.SetValue(o, list);
                    }
                    else
                    {
                        MethodInfo add = t.GetMethod(kv.Key + "_Add");
                        if (add != null)
                        {
                            foreach (object item in list) add.Invoke(o, new[] { item });
                        }
                    }
                }
                else if (p.CanWrite)
                {
                    p.SetValue(o, Value(pt, kv.Value));
                }
            }
            Complete(o);
            return o;
        }

        /// <summary>
        /// Gives the strings and nested messages left unset an empty value, as the messages write
        /// them without a null check.
        /// </summary>
        public static void Complete(object o)
        {
            foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || p.GetValue(o) != null)
                {
                    continue;
                }
                if (p.PropertyType == typeof(string))
                {
                    p.SetValue(o, string.Empty);
                }
                else if (typeof(IProto).IsAssignableFrom(p.PropertyType) && !p.PropertyType.IsAbstract)
                {
                    p.SetValue(o, Build(p.PropertyType, null));
                }
                else if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    p.SetValue(o, Activator.CreateInstance(p.PropertyType));
                }
            }
        }

        static object Value(Type t, JsonNode node)
        {
            string text = node.ToJsonString();
            if (t == typeof(string)) return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : text;
            if (t == typeof(bool)) return text == "true" || (text != "false" && text != "0");
            if (t.IsEnum) return Enum.ToObject(t, long.Parse(text, CultureInfo.InvariantCulture));
            if (t.IsPrimitive) return Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
            return Build(t, node);
        }

        /// <summary>
        /// The fields of a message as JSON (lists as arrays, nested messages as objects).
        /// </summary>
        public static JsonNode ToJson(object o)
        {
            if (o == null) return null;
            Type t = o.GetType();
            if (o is string || t.IsPrimitive) return JsonValue.Create(o);
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt64(o));
            if (o is IList list)
            {
                JsonArray arr = new JsonArray();
                foreach (object item in list) arr.Add(ToJson(item));
                return arr;
            }
            JsonObject obj = new JsonObject();
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0 || p.Name.StartsWith("__") || p.Name.EndsWith("_Count"))
                {
                    continue;
                }
                obj[p.Name] = ToJson(p.GetValue(o));
            }
            return obj;
        }

        /// <summary>
        /// Copies the request's plain fields into the response where both have a field of that
        /// name and type (the id asked about, the name given, ...).
        /// </summary>
        public static void Overlay(object response, object request)
        {
            if (response == null || request == null) return;
            foreach (PropertyInfo rp in request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!rp.CanRead || rp.Name.StartsWith("__") || rp.GetIndexParameters().Length > 0) continue;
                if (!(rp.PropertyType.IsPrimitive || rp.PropertyType == typeof(string))) continue;
                PropertyInfo p = response.GetType().GetProperty(rp.Name);
                object v = rp.GetValue(request);
                if (v == null || v.Equals(Activator.CreateInstance(rp.PropertyType == typeof(string) ? typeof(object) : rp.PropertyType)) || "".Equals(v))
                {
                    continue;
                }
                if (p != null && p.CanWrite && p.PropertyType == rp.PropertyType)
                {
                    p.SetValue(response, v);
                }
            }
        }
    }
}
