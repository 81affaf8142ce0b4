using System;

namespace PersistentLib
{
    /// <summary>
    /// Classes and the interfaces of their records carry this; one per type, inherited by subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class TableAttribute : Attribute
    {
        #region Properties

        string tableName;
        public string TableName { get { return tableName; } set { tableName = value; } }

        #endregion

        /// <summary>
        /// Named forms of TableName.
        /// </summary>
        public string Name { get { return tableName; } set { tableName = value; } }
        public string PhysicalTableName { get { return tableName; } set { tableName = value; } }

        public TableAttribute()
        {
        }

        public TableAttribute(string TableName)
        {
            this.TableName = TableName;
        }
    }
}
