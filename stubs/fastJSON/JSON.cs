// Stand-in for the outside library fastJSON, written for TelteTor from its callers; it is not the
// original source. TelteTor only calls fastJSON.JSON.Instance.ToObject(string, Type), which here
// hands the work to the framework's JavaScriptSerializer (System.Web.Extensions). DatasetSchema and
// SafeDictionary stay in src/fastJSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Script.Serialization;

namespace fastJSON
{
    public sealed class JSON
    {
        private static readonly JSON _instance = new JSON();

        private JSON()
        {
        }

        public static JSON Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Maps JSON text onto a new instance of <paramref name="type"/>: object keys onto public
        /// properties or fields of the same name (case-insensitive), arrays onto List&lt;T&gt; or
        /// arrays, numbers and strings onto the member's type. Keys with no member are ignored,
        /// members with no key keep their default, an <c>object</c> member gets the plain value
        /// (string, int/long/decimal, bool, Dictionary&lt;string, object&gt; or object[]), and a
        /// JSON null for a non-nullable value-type member leaves the member at its default.
        /// Malformed JSON throws ArgumentException, as JavaScriptSerializer does.
        /// </summary>
        public object ToObject(string json, Type type)
        {
            if (json == null)
                throw new ArgumentNullException("json");
            if (type == null)
                throw new ArgumentNullException("type");

            // One serializer per call: instances are not documented as thread-safe, and the
            // callers run on many pool threads. Keyword pages can exceed the 2 MB default limit.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;

            object graph = Prepare(serializer.DeserializeObject(json), type);
            return serializer.ConvertToType(graph, type);
        }

        /// <summary>
        /// Readies the parsed graph for ConvertToType, walking nested objects and lists by the
        /// target type: keys holding null for a non-nullable value-type member are removed, since
        /// JavaScriptSerializer refuses to put null into a value type (the member keeps its
        /// default instead); arrays headed for a list or array member become ArrayLists, the form
        /// Mono's ConvertToType accepts (it rejects the object[] that DeserializeObject returns).
        /// </summary>
        private static object Prepare(object node, Type target)
        {
            if (node == null || target == null || target == typeof(object))
                return node;

            IDictionary<string, object> obj = node as IDictionary<string, object>;
            if (obj != null)
            {
                if (typeof(IDictionary).IsAssignableFrom(target) || IsGenericDictionary(target))
                    return node;
                foreach (string key in new List<string>(obj.Keys))
                {
                    Type memberType = MemberType(target, key);
                    if (memberType == null)
                        continue;
                    object value = obj[key];
                    if (value == null)
                    {
                        if (memberType.IsValueType && Nullable.GetUnderlyingType(memberType) == null)
                            obj.Remove(key);
                    }
                    else
                    {
                        obj[key] = Prepare(value, memberType);
                    }
                }
                return obj;
            }

            IList list = node as IList;
            if (list != null)
            {
                Type elementType = ElementType(target);
                if (elementType == null)
                    return node;
                ArrayList prepared = new ArrayList(list.Count);
                foreach (object element in list)
                    prepared.Add(Prepare(element, elementType));
                return prepared;
            }
            return node;
        }

        private static Type MemberType(Type type, string name)
        {
            const BindingFlags exact = BindingFlags.Public | BindingFlags.Instance;
            try
            {
                return MemberType(type, name, exact) ?? MemberType(type, name, exact | BindingFlags.IgnoreCase);
            }
            catch (AmbiguousMatchException)
            {
                // Several members answer to this key (by case or by hiding); leave it to the serializer.
                return null;
            }
        }

        private static Type MemberType(Type type, string name, BindingFlags flags)
        {
            PropertyInfo property = type.GetProperty(name, flags);
            if (property != null)
                return property.PropertyType;
            FieldInfo field = type.GetField(name, flags);
            return field != null ? field.FieldType : null;
        }

        private static Type ElementType(Type listType)
        {
            if (listType.IsArray)
                return listType.GetElementType();
            if (listType.IsGenericType)
            {
                Type[] args = listType.GetGenericArguments();
                if (args.Length == 1)
                    return args[0];
            }
            return null;
        }

        private static bool IsGenericDictionary(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                return true;
            foreach (Type iface in type.GetInterfaces())
            {
                if (iface.IsGenericType && iface.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                    return true;
            }
            return false;
        }
    }
}
