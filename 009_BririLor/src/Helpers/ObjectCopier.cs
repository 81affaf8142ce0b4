/*
 * Makes a deep copy of an object graph by reflection: value types and strings are returned as they
 * are, arrays are rebuilt element by element, and class instances are created and have their
 * instance fields copied recursively. A dictionary keyed by reference identity is shared through
 * the recursion and maps each original object to its copy, so shared references stay shared and
 * cycles end instead of recursing forever.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BririLor.Helpers
{
    //Copy objects
    public static class ObjectCopier
    {
        public static T DeepCopy<T>(T obj)
        {
            if (obj == null)
                throw new ArgumentNullException("Object cannot be null");

            return (T)Process(obj);
        }

        /// <summary>
        /// Keys are compared by identity, so two distinct objects that are equal under their own
        /// Equals still get separate copies.
        /// </summary>
        private sealed class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        static object Process(object obj)
        {
            return Process(obj, new Dictionary<object, object>(new RefComparer()));
        }

        static object Process(object obj, Dictionary<object, object> visited)
        {
            if (obj == null)
                return null;

            Type type = obj.GetType();

            object existing;
            if (!type.IsValueType && visited.TryGetValue(obj, out existing))
                return existing;

            if (type.IsValueType || type == typeof(string))
            {
                // Value types are returned unchanged rather than walked, so any references inside
                // them are not copied.
                return obj;
            }
            else if (type.IsArray)
            {
                Type elementType = type.GetElementType();

                var array = obj as Array;
                Array copied = Array.CreateInstance(elementType, array.Length);
                // The copy is registered before its elements are processed, so an array that
                // contains itself resolves to the new array.
                visited[obj] = copied;

                for (int i = 0; i < array.Length; i++)
                {
                    copied.SetValue(Process(array.GetValue(i), visited), i);
                }

                return Convert.ChangeType(copied, obj.GetType());
            }
            else if (type.IsClass)
            {
                // When the original field is null, the field is skipped, so any value the
                // constructor set survives in the copy.
                object toret = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
                visited[obj] = toret;
                System.Reflection.FieldInfo[] fields = type.GetFields(System.Reflection.BindingFlags.Public |
                            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                foreach (System.Reflection.FieldInfo field in fields)
                {
                    object fieldValue = field.GetValue(obj);
                    if (fieldValue == null)
                        continue;


                    field.SetValue(toret, Process(fieldValue, visited));
                }


                return toret;
            }
            else
                throw new ArgumentException("Unknown type");
        }
    }

}
