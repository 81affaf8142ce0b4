using System;

namespace PersistentLib
{
    /// <summary>
    /// Only classes can carry this; one per class, inherited by subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
        #region Properties

        string tableName;
        public string TableName { get { return tableName; } set { tableName = value; } }

        #endregion

        public TableAttribute(string TableName)
        {
            this.TableName = TableName;
        }
    }
}
