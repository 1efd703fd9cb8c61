/*
 * Stand-in for JsonFx 1.4's JsonDataReader and JsonReaderSettings (namespace JsonFx.Json). The text
 * is tokenised by Newtonsoft.Json; the values keep JsonFx's typing: an integer is a boxed int
 * (long when larger, decimal from 19 digits), a number with '.' or an exponent a double, an object a
 * Dictionary<string, object>, an array a typed array when all its items share one type (else
 * object[]). The result is then shaped into the asked type: Hashtable, arrays, lists, primitives,
 * enums, or a class whose public fields and properties are filled by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Reflection;
using Newtonsoft.Json;

namespace JsonFx.Json
{
    /// <summary>
    /// Only AllowNullValueTypes exists in this stub, unlike JsonFx's JsonReaderSettings, which also
    /// has options such as AllowUnquotedObjectKeys and TypeHintName.
    /// </summary>
    public class JsonReaderSettings
    {
        /// <summary>When true, a JSON null read into a value type gives its default instead of failing.</summary>
        public bool AllowNullValueTypes { get; set; }
    }

    public class JsonDataReader
    {
        private const BindingFlags MemberFlags = BindingFlags.Public | BindingFlags.Instance;

        private JsonReaderSettings m_settings;

        public JsonDataReader(JsonReaderSettings settings)
        {
            m_settings = settings ?? new JsonReaderSettings();
        }

        /// <summary>Reads one JSON value from the text as the type; null for empty text. Throws when it does not fit.</summary>
        public object Deserialize(TextReader input, Type type)
        {
            JsonTextReader reader = new JsonTextReader(input);
            reader.DateParseHandling = DateParseHandling.None;
            reader.FloatParseHandling = FloatParseHandling.Double;
            if (!reader.Read())
            {
                return null;
            }
            return Coerce(ReadValue(reader), type);
        }

        #region Reading

        private static object ReadValue(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndObject)
                    {
                        string key = (string)reader.Value;
                        reader.Read();
                        obj[key] = ReadValue(reader);
                    }
                    return obj;
                case JsonToken.StartArray:
                    List<object> items = new List<object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndArray)
                    {
                        items.Add(ReadValue(reader));
                    }
                    return ToArray(items);
                case JsonToken.Integer:
                    return ToInteger(reader.Value);
                case JsonToken.Float:
                case JsonToken.String:
                case JsonToken.Boolean:
                    return reader.Value;
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return null;
                default:
                    throw new JsonReaderException("Unexpected " + reader.TokenType);
            }
        }

        private static object ToInteger(object value)
        {
            if (value is long)
            {
                long number = (long)value;
                if (number >= int.MinValue && number <= int.MaxValue)
                {
                    return (int)number;
                }
                if (number > -1000000000000000000L && number < 1000000000000000000L)
                {
                    return number;
                }
                return (decimal)number;
            }
            BigInteger big = (BigInteger)value;
            return (BigInteger.Abs(big) <= new BigInteger(decimal.MaxValue)) ? (object)(decimal)big : (double)big;
        }

        /// <summary>A typed array when every item is non-null and of one type, else object[].</summary>
        private static Array ToArray(List<object> items)
        {
            Type type = (items.Count > 0 && items[0] != null) ? items[0].GetType() : null;
            foreach (object item in items)
            {
                if (item == null || item.GetType() != type)
                {
                    return items.ToArray();
                }
            }
            if (type == null)
            {
                return items.ToArray();
            }
            Array array = Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                array.SetValue(items[i], i);
            }
            return array;
        }

        #endregion

        #region Shaping

        private object Coerce(object value, Type type)
        {
            if (type == null || type == typeof(object))
            {
                return value;
            }
            if (value == null)
            {
                if (!type.IsValueType || Nullable.GetUnderlyingType(type) != null)
                {
                    return null;
                }
                if (m_settings.AllowNullValueTypes)
                {
                    return Activator.CreateInstance(type);
                }
                throw new InvalidCastException("null is not a " + type.Name);
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                return Coerce(value, underlying);
            }
            Dictionary<string, object> obj = value as Dictionary<string, object>;
            Array array = value as Array;
            if (type == typeof(string) && obj == null && array == null)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
            {
                return (value is string) ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            if (obj != null && typeof(IDictionary).IsAssignableFrom(type))
            {
                IDictionary result = (IDictionary)Activator.CreateInstance(type);
                Type valueType = type.IsGenericType ? type.GetGenericArguments()[1] : typeof(object);
                foreach (KeyValuePair<string, object> pair in obj)
                {
                    result[pair.Key] = Coerce(pair.Value, valueType);
                }
                return result;
            }
            if (array != null && type.IsArray)
            {
                Type elementType = type.GetElementType();
                Array result = Array.CreateInstance(elementType, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    result.SetValue(Coerce(array.GetValue(i), elementType), i);
                }
                return result;
            }
            if (array != null && typeof(IList).IsAssignableFrom(type))
            {
                IList result = (IList)Activator.CreateInstance(type);
                Type elementType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                foreach (object item in array)
                {
                    result.Add(Coerce(item, elementType));
                }
                return result;
            }
            if (obj != null && !type.IsAbstract && !type.IsInterface)
            {
                return Fill(Activator.CreateInstance(type), obj);
            }
            throw new InvalidCastException("Cannot read " + value.GetType().Name + " as " + type.Name);
        }

        /// <summary>Sets the target's public fields and writable properties from the members of the same name; others are skipped.</summary>
        private object Fill(object target, Dictionary<string, object> obj)
        {
            Type type = target.GetType();
            foreach (KeyValuePair<string, object> pair in obj)
            {
                FieldInfo field = type.GetField(pair.Key, MemberFlags) ?? type.GetField(pair.Key, MemberFlags | BindingFlags.IgnoreCase);
                if (field != null)
                {
                    field.SetValue(target, Coerce(pair.Value, field.FieldType));
                    continue;
                }
                PropertyInfo property = type.GetProperty(pair.Key, MemberFlags) ?? type.GetProperty(pair.Key, MemberFlags | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(target, Coerce(pair.Value, property.PropertyType), null);
                }
            }
            return target;
        }

        #endregion
    }
}
