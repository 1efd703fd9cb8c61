/*
 * Converts between objects and JSON text with JsonFx for any type T. Object2Json serializes with a
 * JsonWriter. Json2Object reads the text back into T and allows nulls for value types.
 * GetDataFromPackageBuffer chains the two to unwrap a JsonPackage whose Data string holds the real
 * payload.
 */
using JsonFx.Json;
using System;
using System.IO;
using System.Text;
using UnityEngine;

    public class JsonConvertor<T>
    {
        public static string Object2Json(T obj)
        {
            // A null object yields an empty string, not the text null.
            if (obj == null)
            {
                return string.Empty;
            }
            StringBuilder stringBuilder = new StringBuilder();
            JsonWriter jsonWriter = new JsonWriter(stringBuilder);
            jsonWriter.Write(obj);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns default(T) instead of throwing when the text cannot be parsed or cast, and logs
        /// the message together with the raw text.
        /// </summary>
        public static T Json2Object(string json)
        {
            T result = default(T);
            try
            {
                StringReader jsonStream = new StringReader(json);
                JsonReaderSettings jsonReaderSettings = new JsonReaderSettings();
                jsonReaderSettings.AllowNullValueTypes = true;
                JsonDataReader jsonDataReader = new JsonDataReader(jsonReaderSettings);
                result = (T)jsonDataReader.Deserialize(jsonStream, typeof(T));
            }
            catch (Exception ex)
            {
                Debug.Log("解析异常" + ex.Message + "数据:" + json);
            }
            return result;
        }

        /// <summary>
        /// 用于直接从JsonPackage中获取数据
        /// </summary>
        public static T GetDataFromPackageBuffer(string json)
        {
            T result = default(T);
            try
            {
                // Parses twice, first the envelope and then its Data string as T; any failure,
                // including a null package, yields default(T).
                JsonPackage pkg = JsonConvertor<JsonPackage>.Json2Object(json);
                result = JsonConvertor<T>.Json2Object(pkg.Data);              
            }
            catch
            {
            }
            return result;
        }
    }
