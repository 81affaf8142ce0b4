/*
 * Reflection helpers that return the single attribute of a given type on a member, counting
 * inherited ones, or null when there is none.
 */
using System;
using System.Reflection;

namespace PersistentLib {
	public class Helper {

		public static Attribute ReflectionGetAttribute(MemberInfo info, Type AttributeType) {
			Attribute retval = null;
			object[] attrs = info.GetCustomAttributes(AttributeType, true);
			// One match is returned, none leaves null, and two or more raise
			// InvalidAttributeException naming the attribute type and the member.
			switch(attrs.Length) {
				case 1:
					retval = attrs[0] as Attribute;
					break;
				case 0://Do nothing
					break;
				default:
					throw new InvalidAttributeException("More than 1 attributes of type " + AttributeType.FullName + " exist in type " + info.Name);
			}
			return retval;
		}
		public static T ReflectionGetAttribute<T>(MemberInfo info) where T : class {
			T retval = default(T);
			object[] attrs = info.GetCustomAttributes(typeof(T), true);
			switch(attrs.Length) {
				case 1:
					retval = attrs[0] as T;
					break;
				case 0://Do nothing
					break;
				default:
					throw new InvalidAttributeException("More than 1 attributes of type " + typeof(T).FullName + " exist in property " + info.Name);
			}
			return retval;
		}
		/// <summary>
		/// Instance overloads look the property up by name on the runtime type of this object, so
		/// subclasses can query their own properties.
		/// </summary>
		public Attribute ReflectionGetAttribute(string property, Type attributetype) {
			return ReflectionGetAttribute(GetType().GetProperty(property), attributetype);
		}
		public T ReflectionGetAttribute<T>(string property) where T : class {
			return ReflectionGetAttribute<T>(GetType().GetProperty(property));
		}
	}
}
