// Stand-in for the host platform's utilities: reads a typed parameter out of a JSONObject.
using System;
using System.Globalization;
using Kingdee.BOS.JSON;

namespace Kingdee.BOS.Util
{
    public static class JSONObjectExtensions
    {
        /// <summary>The value under key as T, dates read as "yyyy-MM-dd"; default when missing.</summary>
        public static T GetValue<T>(this JSONObject js, string key)
        {
            if (!js.TryGetValue(key, out var value) || value == null) return default;
            if (typeof(T) == typeof(DateTime)) return (T)(object)DateTime.ParseExact(value.ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
