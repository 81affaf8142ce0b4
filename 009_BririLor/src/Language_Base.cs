// THIS IS GENERATED CODE - you should NEVER modify this code

using PersistentLib;

namespace BririLor
{
}
