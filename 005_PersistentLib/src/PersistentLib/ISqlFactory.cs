/*
 * Declares the contract for a database factory: it hands out connections, commands and parameters,
 * runs queries and stored procedures, and tracks a current transaction and the first and last
 * cache contexts. It can also package a method call as a remote request or run one locally, and
 * can serialize and deserialize data. The delegates give the callback shapes for parameter
 * updates, transaction events, parent and child tables, and reader rows. The container, store and
 * URL interfaces let other types expose a factory or an address.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Collections.Generic;
using System.Reflection;

namespace PersistentLib {
	public enum OnOff { On, Off };

	/// <summary>
	/// Callback that receives a SqlParamDictionary, so a handler can work on the parameter list it
	/// is given.
	/// </summary>
	public delegate void UpdateParamsHandler( SqlParamDictionary paramlist );
	public delegate void UpdateNotification();
	public delegate void TransactionEvent( Transaction t );
	public delegate void TablesRelation( PersistentTable parent, PersistentTable child );
	public delegate void ReaderHandler( PersistentObject item, ReaderWrapper reader );
	/// <summary>
	/// As delegates, these builders create no parameters until invoked. One returns a single
	/// parameter and the other returns a sequence.
	/// </summary>
	public delegate IDbDataParameter SingleParamBuilder();
	public delegate IEnumerable<IDbDataParameter> ParamsBuilder();

	public interface ISqlFactory: IDisposable {
		IDbConnection GetConnection();

		event EventHandler
			OnFirstTransactionCommit,
			OnFirstTransactionRollback;

		void FirstTransactionCommit(Transaction t);
		void FirstTransactionRollback(Transaction t);

		Transaction CurrentTransaction { get; set; }
		Transaction GetTransaction();

		CacheContext FirstCacheContext { get; set; }
		CacheContext LastCacheContext { get; set; }
		CacheContext GetCacheContext();

		bool IsLocal();
		/// <summary>
		/// The longer overload also takes caller identity fields such as branchcode, computername,
		/// username, authuser and system. Both carry the type, instance, method, generic bindings
		/// and parameter types and values.
		/// </summary>
		RemoteRequest GetRemoteRequest(string typeName, Object instance, string instanceText, string method, string[] methodBindings, string[] parameterTypes, Object[] parameterValues);

		RemoteRequest GetRemoteRequest(string branchcode, string computername, string username, string authuser, string system, string typeName, Object instance, string instanceText, string method, string[] methodBindings, string[] parameterTypes, Object[] parameterValues);

		object ExecuteLocal(string type, string instance, string method, string[] types, object[] parameters);
		object ExecuteGenericLocal(string type, string instance, string method, string[] methodbindings, string[] types, object[] parameters);
		object ExecuteRequest(RemoteRequest request, Type rootType, params Assembly[] helperAssemblies);
		object ExecuteRequest(string request, Type rootType, params Assembly[] helperAssemblies);
		string Serialize(Object data);
		/// <summary>
		/// Takes a fallback value of type T and a flag that says whether the cache is updated.
		/// </summary>
		T Deserialize<T>(string data, T defaultValue, bool updateCache);
		PersistentTable Deserialize(string data, Type t, bool updateCache);

		bool IsOpenTransaction();
		void BeginTransaction();
		void Commit();
		void Rollback();
		string ParameterType(Type columntype);

		/// <summary>
		/// The database type can be given as a DbType, an int or an object, so a type code that is
		/// not a DbType can also be passed.
		/// </summary>
		IDbDataParameter CreateParam(string name, DbType dbtype);
		IDbDataParameter CreateParam(string name, int dbtype);
		IDbDataParameter CreateParam(string name, object dbtype);

		selectMethod SelectMethod { get; set; }
		IDbCommand GetCommand(string querystring, IEnumerable<IDbDataParameter> paramlist);
		/// <summary>
		/// Pairs with GetCommand, which supplies the commands this method takes back.
		/// </summary>
		void ReleaseCommand(IDbCommand cmd);
		int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist);
		DataSet ExecuteDataSet(string query, IEnumerable<IDbDataParameter> paramlist);
		DataSet ExecuteDataSetProcedure(string query, IEnumerable<IDbDataParameter> paramlist);
		object ExecuteScalar(string query, IEnumerable<IDbDataParameter> paramlist);
		object ExecuteScalarProcedure(string query, IEnumerable<IDbDataParameter> paramlist);
		IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist);
		IDataReader ExecuteReader(string query, IDbDataParameter paramlist);
		IDataReader ExecuteReader(string query);
		IDataReader ExecuteReader(IDbCommand cmd, IEnumerable<IDbDataParameter> paramlist);
		IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist, CommandBehavior behavior);

		Logger Logger { get; set; }
	}

	public interface ISqlFactoryContainer {
		ISqlFactory SqlFactory { get; set; }
	}

	public interface ISqlFactoryStore {
		ISqlFactory Factory { get; }
	}

	public interface IUrlInfo {
		Uri Url { get; }
	}
}
