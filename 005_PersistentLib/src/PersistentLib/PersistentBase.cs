/*
 * Declares an empty serializable base class with no members of its own.
 */
using System;

namespace PersistentLib {
	[Serializable]
	public class PersistentBase {
	}
}
