using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace TCG
{
    /// <summary>
    /// Fills the [InjectData] fields of a data module from a server message's members of the same
    /// names: numbers, strings, flags (a number other than 0 is true), lists of numbers, and lists
    /// of messages, each made into a module of the list's element type.
    /// </summary>
    public static class InjectDataFiller
    {
        public static T Fill<T>(T target, object message) where T : DataContainer
        {
            if (message == null)
                return target;
            Type source = message.GetType();
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!Attribute.IsDefined(field, typeof(InjectDataAttribute)))
                    continue;
                PropertyInfo prop = source.GetProperty(field.Name);
                if (prop == null)
                    continue;
                DataHandler handler = (DataHandler)field.GetValue(target);
                handler.Value = Convert(field.FieldType, prop.GetValue(message, null));
            }
            return target;
        }

        static object Convert(Type handlerType, object value)
        {
            Type valueType = handlerType.IsGenericType ? handlerType.GetGenericArguments()[0] : typeof(string);
            if (handlerType.IsGenericType && handlerType.GetGenericTypeDefinition() == typeof(ListDataHandler<>))
            {
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(valueType));
                foreach (object item in (value as IEnumerable) ?? new object[0])
                {
                    if (typeof(DataContainer).IsAssignableFrom(valueType))
                        list.Add(Fill((DataContainer)Activator.CreateInstance(valueType), item));
                    else
                        list.Add(System.Convert.ChangeType(item, valueType));
                }
                return list;
            }
            if (valueType == typeof(bool))
                return System.Convert.ToInt32(value) != 0;
            return value == null ? null : System.Convert.ChangeType(value, valueType);
        }
    }
}
