/*
 * Round-trips a remote SelectList request through its string form and GZip. Also checks that a
 * cache entry survives disposing a scope that the factory never handed out.
 */
using System;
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

			// The request is serialized, compressed, decompressed and parsed. Every part must read
			// back as sent, and the rebuilt instance must equal the owner field by field.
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
		public void Disposing_a_scope_the_chain_does_not_link_keeps_the_cached_entries()
		{
			TestDb f = new TestDb();
			CacheContext root = f.GetCacheContext();
			Pet rex = new Pet { _ID = 1, _Name = "Rex" };
			f.GetCacheContext().Add(1, rex);

			// This scope is built directly on the root rather than obtained from f, so disposing
			// it must leave the entry added through f.
			new CacheContext(root).Dispose();
			Assert.Same(rex, f.GetCacheContext().Find<int, Pet>(1));
		}
	}
}
