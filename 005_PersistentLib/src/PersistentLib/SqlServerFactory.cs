/*
 * Runs SQL Server work locally through System.Data.SqlClient, with one pooled connection per
 * command. GetCommand opens a connection and builds the command around it. The Execute methods run
 * that command and then pass it to ReleaseCommand in a finally block, which disposes the
 * connection. The reader methods instead open the reader with CloseConnection, so the connection
 * stays open until the caller closes the reader. CreateParam accepts several ways of naming a
 * parameter type, and ParameterType turns a CLR type into the SqlDbType name that CreateParam can
 * parse back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PersistentLib
{
    /// <summary>
    /// The SQL Server factory. Without a web link it runs locally over System.Data.SqlClient: each
    /// call takes its own pooled connection. With a web link the base class sends the work to the
    /// remote service.
    /// </summary>
    public class SqlServerFactory : SqlFactoryBaseStateless
    {
        public SqlServerFactory()
            : base()
        {
        }

        /// <summary>
        /// Passes the connection string to the base class; GetConnection reads it back through
        /// ConnectionString each time it opens a connection.
        /// </summary>
        public SqlServerFactory(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// An empty web link (a blank WebLink setting) means local, like a missing one.
        /// </summary>
        public SqlServerFactory(string connectionString, string weblink)
            : base(connectionString, string.IsNullOrWhiteSpace(weblink) ? null : weblink)
        {
        }

        #region Provider

        /// <summary>
        /// Nullable is unwrapped first, so int? and int both give "SqlDbType.Int". Any type not
        /// listed, such as char or an enum type, falls through to "SqlDbType.Variant".
        /// </summary>
        public override string ParameterType(Type columntype)
        {
            Type t = Nullable.GetUnderlyingType(columntype) ?? columntype;
            SqlDbType st;
            if (t == typeof(string)) st = SqlDbType.NVarChar;
            else if (t == typeof(int)) st = SqlDbType.Int;
            else if (t == typeof(long)) st = SqlDbType.BigInt;
            else if (t == typeof(short)) st = SqlDbType.SmallInt;
            else if (t == typeof(byte)) st = SqlDbType.TinyInt;
            else if (t == typeof(bool)) st = SqlDbType.Bit;
            else if (t == typeof(decimal)) st = SqlDbType.Decimal;
            else if (t == typeof(double)) st = SqlDbType.Float;
            else if (t == typeof(float)) st = SqlDbType.Real;
            else if (t == typeof(DateTime)) st = SqlDbType.DateTime;
            else if (t == typeof(DateTimeOffset)) st = SqlDbType.DateTimeOffset;
            else if (t == typeof(TimeSpan)) st = SqlDbType.Time;
            else if (t == typeof(Guid)) st = SqlDbType.UniqueIdentifier;
            else if (t == typeof(byte[])) st = SqlDbType.VarBinary;
            else st = SqlDbType.Variant;
            return "SqlDbType." + st.ToString();
        }

        /// <summary>
        /// A new open connection that the caller closes.
        /// </summary>
        public override IDbConnection GetConnection()
        {
            // Because the connection is opened here, every command built by GetCommand starts with
            // a live connection. Disposing it, in ReleaseCommand or through a reader's
            // CloseConnection, returns it to the pool.
            SqlConnection cn = new SqlConnection(ConnectionString);
            cn.Open();
            return cn;
        }

        public override IDataAdapter GetAdapter(IDbCommand cmd)
        {
            return new SqlDataAdapter((SqlCommand)cmd);
        }

        public override DataSet GetDataSet(IDbCommand cmd)
        {
            DataSet ds = new DataSet();
            // Fill leaves an already open connection open, so the connection from GetCommand is
            // still open afterwards and closes only when the command is released.
            using (SqlDataAdapter adapter = (SqlDataAdapter)GetAdapter(cmd))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        public override IDbDataParameter CreateParam(string name, DbType dbtype)
        {
            SqlParameter p = new SqlParameter();
            p.ParameterName = name;
            // Setting DbType lets SqlClient choose the matching SqlDbType.
            p.DbType = dbtype;
            return p;
        }

        public override IDbDataParameter CreateParam(string name, int dbtype)
        {
            return new SqlParameter(name, (SqlDbType)dbtype);
        }

        /// <summary>
        /// Takes a SqlDbType, a DbType, the number of a SqlDbType, or its name ("NVarChar" or
        /// "SqlDbType.NVarChar", as ParameterType gives it); null leaves the type to the value.
        /// </summary>
        public override IDbDataParameter CreateParam(string name, object dbtype)
        {
            if (dbtype == null)
                return new SqlParameter(name, null);
            if (dbtype is SqlDbType)
                return new SqlParameter(name, (SqlDbType)dbtype);
            if (dbtype is DbType)
                return CreateParam(name, (DbType)dbtype);
            if (dbtype is string)
            {
                string s = (string)dbtype;
                // Only the text after the last dot is parsed, and case is ignored. For
                // "SqlDbType.NVarChar" the last dot is at index 9, so Substring(10) gives
                // "NVarChar". For "nvarchar" LastIndexOf gives -1, so Substring(0) keeps the whole
                // string. A name that is not a SqlDbType member makes Enum.Parse throw.
                return new SqlParameter(name, (SqlDbType)Enum.Parse(typeof(SqlDbType), s.Substring(s.LastIndexOf('.') + 1), true));
            }
            // Any other value, such as a boxed short or long, is converted to int and read as a
            // SqlDbType number. A value that Convert.ToInt32 cannot convert throws.
            return CreateParam(name, Convert.ToInt32(dbtype));
        }

        #endregion
        #region Commands

        public override IDbCommand GetCommand(string querystring, IEnumerable<IDbDataParameter> paramlist)
        {
            // Each command owns a freshly opened connection. The caller must end with
            // ReleaseCommand, or with a reader opened with CloseConnection, or the connection
            // never returns to the pool.
            IDbConnection cn = GetConnection();
            IDbCommand cmd = cn.CreateCommand();
            // Without a CommandTimeout setting the command keeps the provider's default timeout.
            if (CommandTimeout.HasValue)
                cmd.CommandTimeout = CommandTimeout.Value;
            cmd.CommandText = querystring;
            AddParameters(cmd, paramlist);
            return cmd;
        }

        public override IDbCommand GetCommand(string querystring, IDbDataParameter paramlist)
        {
            return GetCommand(querystring, Single(paramlist));
        }

        public override IDbCommand GetCommand(string querystring)
        {
            return GetCommand(querystring, (IEnumerable<IDbDataParameter>)null);
        }

        /// <summary>
        /// Clears the parameters (records reuse theirs from call to call) and closes the command's
        /// connection.
        /// </summary>
        public override void ReleaseCommand(IDbCommand cmd)
        {
            // The connection is read before the base call and disposed after it; disposing a
            // SqlConnection closes it and returns it to the pool.
            IDbConnection cn = cmd.Connection;
            base.ReleaseCommand(cmd);
            if (cn != null)
                cn.Dispose();
        }

        protected virtual void AddParameters(IDbCommand cmd, IEnumerable<IDbDataParameter> paramlist)
        {
            if (paramlist == null)
                return;
            foreach (IDbDataParameter p in paramlist)
            {
                // Nulls are skipped, and a parameter the collection already contains is not added
                // again, so a list can be passed to a command that already holds some of it.
                if (p != null && !cmd.Parameters.Contains(p))
                    cmd.Parameters.Add(p);
            }
        }

        private static IEnumerable<IDbDataParameter> Single(IDbDataParameter parameter)
        {
            // A null parameter becomes a null list, which AddParameters treats as no parameters,
            // rather than a one-item array holding null.
            return parameter == null ? null : new IDbDataParameter[] { parameter };
        }

        #endregion
        #region Execution

        public virtual int ExecuteNonQuery(string query)
        {
            return ExecuteNonQuery(query, (IEnumerable<IDbDataParameter>)null);
        }

        public override int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            IDbCommand cmd = GetCommand(query, paramlist);
            try
            {
                // The finally block releases the command and its connection whether the statement
                // succeeds or throws.
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                ReleaseCommand(cmd);
            }
        }

        public override object ExecuteScalar(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            IDbCommand cmd = GetCommand(query, paramlist);
            try
            {
                return cmd.ExecuteScalar();
            }
            finally
            {
                ReleaseCommand(cmd);
            }
        }

        public override object ExecuteScalarProcedure(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            IDbCommand cmd = GetCommand(query, paramlist);
            // Setting the type after GetCommand makes query the name of a stored procedure rather
            // than SQL text; the parameters already added are passed to that procedure.
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                return cmd.ExecuteScalar();
            }
            finally
            {
                ReleaseCommand(cmd);
            }
        }

        public virtual DataSet ExecuteDataSet(string query)
        {
            return ExecuteDataSet(query, (IEnumerable<IDbDataParameter>)null);
        }

        public override DataSet ExecuteDataSet(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            IDbCommand cmd = GetCommand(query, paramlist);
            try
            {
                return GetDataSet(cmd);
            }
            finally
            {
                ReleaseCommand(cmd);
            }
        }

        public override DataSet ExecuteDataSetProcedure(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            IDbCommand cmd = GetCommand(query, paramlist);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                return GetDataSet(cmd);
            }
            finally
            {
                ReleaseCommand(cmd);
            }
        }

        /// <summary>
        /// Runs a command obtained from GetCommand; the caller still releases it.
        /// </summary>
        public override DataSet ExecuteDataSet(IDbCommand query, IEnumerable<IDbDataParameter> paramlist)
        {
            // The parameters are cleared in finally because SqlClient lets a SqlParameter sit in
            // only one command's collection at a time. Leaving them attached would make the next
            // command's Add throw.
            AddParameters(query, paramlist);
            try
            {
                return GetDataSet(query);
            }
            finally
            {
                query.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs the command and hands back its reader, which closes the command's connection when
        /// it is closed.
        /// </summary>
        public override IDataReader ExecuteReader(IDbCommand cmd, IEnumerable<IDbDataParameter> paramlist)
        {
            AddParameters(cmd, paramlist);
            try
            {
                // CloseConnection ties the connection's lifetime to the returned reader. If
                // ExecuteReader throws, there is no reader to close the connection, so the catch
                // disposes it before rethrowing. The parameters are cleared in both cases.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                cmd.Connection.Dispose();
                throw;
            }
            finally
            {
                cmd.Parameters.Clear();
            }
        }

        public override IDataReader ExecuteReader(IDbCommand cmd, IDbDataParameter parameter)
        {
            return ExecuteReader(cmd, Single(parameter));
        }

        public override IDataReader ExecuteReader(IDbCommand cmd)
        {
            return ExecuteReader(cmd, (IEnumerable<IDbDataParameter>)null);
        }

        public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist, CommandBehavior behavior)
        {
            IDbCommand cmd = GetCommand(query, paramlist);
            try
            {
                // CloseConnection is OR-ed into whatever behavior the caller asks for, so closing
                // the reader always closes the connection that GetCommand opened. On failure,
                // ReleaseCommand closes that connection before the exception is rethrown.
                return cmd.ExecuteReader(behavior | CommandBehavior.CloseConnection);
            }
            catch
            {
                ReleaseCommand(cmd);
                throw;
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
        }

        public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            return ExecuteReader(query, paramlist, CommandBehavior.Default);
        }

        public override IDataReader ExecuteReader(string query, IDbDataParameter parameter, CommandBehavior behavior)
        {
            return ExecuteReader(query, Single(parameter), behavior);
        }

        public override IDataReader ExecuteReader(string query, IDbDataParameter parameter)
        {
            return ExecuteReader(query, Single(parameter), CommandBehavior.Default);
        }

        public override IDataReader ExecuteReader(string query, CommandBehavior behavior)
        {
            return ExecuteReader(query, (IEnumerable<IDbDataParameter>)null, behavior);
        }

        public override IDataReader ExecuteReader(string query)
        {
            return ExecuteReader(query, (IEnumerable<IDbDataParameter>)null, CommandBehavior.Default);
        }

        #endregion
    }
}
