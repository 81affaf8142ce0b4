/*
 * Declares an empty public class with no members or behaviour.
 */
using System.Runtime.CompilerServices;

namespace PersistentLib {
	public class Exceptions {
	}
}
