using System;


namespace PersistentLib
{
    /// <summary>
    /// Specifies that the respective class is a stored procedure call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StoredProcedureAttribute : Attribute
    {
        string _Table;

        /// <summary>
        /// Gets or sets the stored procedure name.
        /// </summary>
        public string Name
        {
            get
            {
                return _Table;
            }
            set
            {
                _Table = value;
            }
        }
        /// <summary>
        /// The argument becomes the stored procedure name despite the parameter's name; setting
        /// Name later replaces it.
        /// </summary>
        public StoredProcedureAttribute(string TableName)
        {
            Name = TableName;
        }
    }
}
