// Stand-in for the LotusAPI vision library's core (logging, settings, JSON, timing), which no
// registry serves. Settings live in Microsoft.Win32.Registry; JSON and CBOR are PeterO.Cbor's.
namespace LotusAPI {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Globalization;
   using System.Linq;
   using System.Reflection;
   using LotusAPI.Controls;
   using PeterO.Cbor;

   public static class Library {
      public static void Initialize() { }
   }

   public static class Logger {
      static readonly List<LogViewLogger> _loggers = new List<LogViewLogger>();

      public static void Add(LogViewLogger logger) {
         lock (_loggers) _loggers.Add(logger);
      }

      public static void Error(string msg) {
         lock (_loggers) _loggers.ForEach(l => l.Write(msg));
      }
   }

   public class TicToc {
      readonly Stopwatch _sw = Stopwatch.StartNew();

      /// <summary>Milliseconds since the clock was made.</summary>
      public double Toc() => this._sw.Elapsed.TotalMilliseconds;
   }

   /// <summary>Values under HKEY_CURRENT_USER\Software\LotusAPI; a key "A\\B" is value B of
   /// subkey A.</summary>
   public static class Registry {
      static object Get(string key) {
         int i = key.LastIndexOf('\\');
         using (var k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\LotusAPI\" + key.Substring(0, i + 1)))
            return k?.GetValue(key.Substring(i + 1));
      }

      public static void SetValue(string key, object value) {
         int i = key.LastIndexOf('\\');
         using (var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\LotusAPI\" + key.Substring(0, i + 1)))
            k.SetValue(key.Substring(i + 1), value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : value);
      }

      public static byte[] GetByteArrayValue(string key) => Get(key) as byte[];

      public static double GetDoubleValue(string key, double def) =>
         Get(key) is object v ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : def;

      public static int GetIntValue(string key, int def) => Get(key) is object v ? Convert.ToInt32(v) : def;
   }

   /// <summary>A JSON document, kept as CBOR.</summary>
   public class Json {
      public CBORObject Cbor { get; }
      public Json(CBORObject cbor) { this.Cbor = cbor; }
      public byte[] CBOR => this.Cbor.EncodeToBytes();
      public static Json FromCBOR(byte[] data) => data is null ? null : new Json(CBORObject.DecodeFromBytes(data));
   }

   /// <summary>Maps an object's public read/write properties to JSON and back.</summary>
   public static class JsonUtils {
      public static Json ToJson(object obj, BindingFlags flags) => new Json(ToCbor(obj, flags));

      public static T Read<T>(Json json, BindingFlags flags) => (T)Read(typeof(T), json, flags);

      public static object Read(Type type, Json json, BindingFlags flags) =>
         json is null ? null : FromCbor(json.Cbor, type, flags);

      /// <summary>Sets the properties of obj that the JSON map names.</summary>
      public static void Fill(object obj, CBORObject map, BindingFlags flags) {
         foreach (var p in Props(obj.GetType(), flags))
            if (map.ContainsKey(p.Name))
               p.SetValue(obj, FromCbor(map[p.Name], p.PropertyType, flags));
      }

      static IEnumerable<PropertyInfo> Props(Type t, BindingFlags flags) =>
         t.GetProperties(flags).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
            && p.GetSetMethod() != null);

      static CBORObject ToCbor(object v, BindingFlags flags) {
         if (v is null || v is string || v is byte[] || v.GetType().IsPrimitive)
            return CBORObject.FromObject(v);
         if (v is Enum)
            return CBORObject.FromObject(Convert.ToInt32(v));
         if (v is IEnumerable list) {
            var a = CBORObject.NewArray();
            foreach (var e in list) a.Add(ToCbor(e, flags));
            return a;
         }
         var map = CBORObject.NewMap();
         foreach (var p in Props(v.GetType(), flags))
            map.Add(p.Name, ToCbor(p.GetValue(v), flags));
         return map;
      }

      static object FromCbor(CBORObject c, Type t, BindingFlags flags) {
         if (c.IsNull)
            return null;
         if (t.IsEnum)
            return Enum.ToObject(t, c.ToObject(typeof(int)));
         if (t == typeof(string) || t == typeof(byte[]) || t.IsPrimitive)
            return c.ToObject(t);
         if (t.IsArray) {
            var a = Array.CreateInstance(t.GetElementType(), c.Count);
            for (int i = 0; i < c.Count; i++) a.SetValue(FromCbor(c[i], t.GetElementType(), flags), i);
            return a;
         }
         if (typeof(IList).IsAssignableFrom(t)) {
            var l = (IList)Activator.CreateInstance(t);
            foreach (var e in c.Values) l.Add(FromCbor(e, t.GetGenericArguments()[0], flags));
            return l;
         }
         var obj = Activator.CreateInstance(t);
         Fill(obj, c, flags);
         return obj;
      }
   }
}
