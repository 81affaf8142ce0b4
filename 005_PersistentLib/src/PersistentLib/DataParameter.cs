/*
 * Holds the settings of an IDataParameter in plain properties so they can be XML-serialised, and
 * converts them both ways. ReadIDataParameter copies a live parameter into a new DataParameter.
 * AsIDataParameter asks an ISqlFactory for a parameter by name and DbType, then copies the
 * remaining settings back. On a round trip, DBNull becomes null here and turns back into DBNull on
 * output.
 */
using System;
using System.Data;

namespace PersistentLib
{
    /// <summary>
    /// A serialisable implementation representation of the IDataParameter interface.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://PersistentLib.LanraRia.prj/")]
     public class DataParameter
    {

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild instances.
        /// </summary>
        public DataParameter() { }

        private string p_parametername;
        public string ParameterName
        {
            get { return p_parametername; }
            set { p_parametername = value; }
        }

        private DbType p_dbtype;
        public DbType DbType
        {
            get { return p_dbtype; }
            set { p_dbtype = value; }
        }

        private ParameterDirection p_direction;
        public ParameterDirection Direction
        {
            get { return p_direction; }
            set { p_direction = value; }
        }

        private object p_value;
        public object Value
        {
            get { return p_value; }
            set { p_value = value; }
        }

        private string p_sourcecolumn;
        public string SourceColumn
        {
            get { return p_sourcecolumn; }
            set {   p_sourcecolumn=value; }
        }

        private DataRowVersion p_sourceversion;
        public DataRowVersion SourceVersion
        {
            get { return p_sourceversion; }
            set { p_sourceversion = value; }
        }

        /// <summary>
        /// Uses the Sql Factory to create an object of this type.
        /// </summary>
        public IDataParameter AsIDataParameter( ISqlFactory sf)
        {
            // Name and DbType go to the factory; the other settings are assigned to the returned
            // parameter.
            IDataParameter p= sf.CreateParam(ParameterName, DbType);
            p.Direction=Direction;
            p.SourceColumn=SourceColumn;
            p.SourceVersion=SourceVersion;
            p.Value=Value;
            // Stored null becomes DBNull.Value, which is how ADO.NET passes a SQL NULL.
            if(p.Value==null) p.Value=DBNull.Value;
            return p;
        }

        /// <summary>
        /// creates a wrapper that is serialisable
        /// </summary>
        public static DataParameter ReadIDataParameter(IDataParameter p)
        {
            DataParameter d = new DataParameter();
            d.DbType = p.DbType;
            d.Direction = p.Direction;
            d.ParameterName = p.ParameterName;
            d.SourceColumn = p.SourceColumn;
            d.SourceVersion = p.SourceVersion;
            // DBNull is skipped so d.Value stays null rather than holding a DBNull object.
            if (p.Value != DBNull.Value)
            {
                d.Value = p.Value;
            }
            return d;
        }


    }
}
