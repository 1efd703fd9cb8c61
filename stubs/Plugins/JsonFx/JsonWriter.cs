/*
 * Stand-in for JsonFx 1.4's JsonWriter (namespace JsonFx.Json): writes an object graph as JSON
 * text the way the game's reader and server expect it. Dictionary keys go through
 * Convert.ToString; strings escape control characters, non-ASCII and '<' as \uXXXX; numbers use the
 * invariant culture; enums are written as their name; lists and arrays as arrays; other objects by
 * their public fields and properties.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace JsonFx.Json
{
    /// <summary>
    /// Turns an object graph into JSON text appended to the given StringBuilder. Write picks the
    /// form from the value's runtime type. Dictionary entries and object members go through
    /// WriteMember, which calls Write again, and list items are passed to Write directly. Strings,
    /// chars and enums (as their ToString text) are escaped by WriteString, and numbers use the
    /// invariant culture. Any other object is written from its public instance fields, then its
    /// readable non-indexed properties.
    /// </summary>
    public class JsonWriter
    {
        private StringBuilder m_output;

        public JsonWriter(StringBuilder output)
        {
            m_output = output;
        }

        /// <summary>Appends the JSON text of value to the output.</summary>
        public void Write(object value)
        {
            if (value == null)
            {
                m_output.Append("null");
            }
            else if (value is string || value is char || value is Enum)
            {
                WriteString(value.ToString());
            }
            else if (value is bool)
            {
                m_output.Append((bool)value ? "true" : "false");
            }
            else if (value is float)
            {
                m_output.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is double)
            {
                m_output.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value.GetType().IsPrimitive || value is decimal)
            {
                m_output.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                m_output.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    WriteMember(Convert.ToString(entry.Key, CultureInfo.InvariantCulture), entry.Value, ref first);
                }
                m_output.Append('}');
            }
            else if (value is IEnumerable)
            {
                m_output.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        m_output.Append(',');
                    }
                    first = false;
                    Write(item);
                }
                m_output.Append(']');
            }
            else
            {
                WriteObject(value);
            }
        }

        private void WriteObject(object value)
        {
            m_output.Append('{');
            bool first = true;
            Type type = value.GetType();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                WriteMember(field.Name, field.GetValue(value), ref first);
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    WriteMember(property.Name, property.GetValue(value, null), ref first);
                }
            }
            m_output.Append('}');
        }

        private void WriteMember(string name, object value, ref bool first)
        {
            if (!first)
            {
                m_output.Append(',');
            }
            first = false;
            WriteString(name);
            m_output.Append(':');
            Write(value);
        }

        private void WriteString(string text)
        {
            m_output.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': m_output.Append("\\\""); break;
                    case '\\': m_output.Append("\\\\"); break;
                    case '\b': m_output.Append("\\b"); break;
                    case '\f': m_output.Append("\\f"); break;
                    case '\n': m_output.Append("\\n"); break;
                    case '\r': m_output.Append("\\r"); break;
                    case '\t': m_output.Append("\\t"); break;
                    default:
                        if (c < ' ' || c > '~' || c == '<')
                        {
                            m_output.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            m_output.Append(c);
                        }
                        break;
                }
            }
            m_output.Append('"');
        }
    }
}
