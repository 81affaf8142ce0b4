using System;
using System.Collections.ObjectModel;
using PersistentLib;
using Xunit;

namespace Enterprise.Tests.PersistentLib
{
	public class ToolsTests
	{
		[Fact]
		public void Remote_select_request_is_serialized_and_read_back()
		{
			TestDb f = new TestDb();
			Pet owner = new Pet { SqlFactory = f, _ID = 7, _Name = "Rex" };
			RemoteRequest request = f.GetRemoteRequest(typeof(Pet).AssemblyQualifiedName, owner, null, "SelectList",
				new[] { typeof(Pet).AssemblyQualifiedName }, new[] { typeof(string).AssemblyQualifiedName }, new object[] { "select * from Pet" });

			string sent = RemoteRequest.GZipCompressToString(request.AsString(typeof(Pet)));
			RemoteRequest read = RemoteRequest.Parse(RemoteRequest.GZipDecompressToString(sent));

			Assert.Equal("SelectList", read.Method);
			Assert.Equal(typeof(Pet), read.GetInstanceType(typeof(Pet)));
			Assert.Equal(new[] { typeof(Pet) }, read.GetMethodBindings(typeof(Pet)));
			Assert.Equal(new[] { typeof(string) }, read.GetParameterTypes(typeof(Pet)));
			Assert.Equal(new object[] { "select * from Pet" }, read.GetParameterValues(f, typeof(Pet)));
			Pet instance = (Pet)read.GetInstance(f, typeof(Pet));
			Assert.True(instance.IsEqual(owner));
		}

		[Fact]
		public void Cache_contexts_store_by_type_and_fall_back_to_their_parent()
		{
			TestDb f = new TestDb();
			PersistentTable rex = new Pet { _ID = 1, _Name = "Rex" }, max = new Pet { _ID = 1, _Name = "Max" };
			using (CacheContext outer = f.GetCacheContext())
			{
				outer.Add((object)1, rex);
				outer.Add((object)1, max);
				Assert.Same(rex, outer.Find(1, typeof(Pet)));
				// The Type-keyed and the generic stores are kept apart.
				Assert.Null(outer.Find<int, PersistentTable>(1));

				using (CacheContext inner = f.GetCacheContext())
				{
					Assert.Same(inner, f.LastCacheContext);
					Assert.Same(rex, inner.Find(1, typeof(Pet)));
					inner.Add<int, PersistentTable>(1, max);
					Assert.Same(max, inner.Find<int, PersistentTable>(1));
					Assert.False(outer.FindKey<int, PersistentTable>(1));

					inner.SupportedTypes = new Collection<Type> { typeof(string) };
					inner.Add((object)2, max);
					Assert.False(inner.FindKey(2, typeof(Pet)));
				}
				Assert.Same(outer, f.LastCacheContext);
			}
			Assert.Null(f.FirstCacheContext);
		}
	}
}
