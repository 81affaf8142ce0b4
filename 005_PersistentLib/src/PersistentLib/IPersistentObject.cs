using System.Data;

namespace PersistentLib
{
    /// <summary>
    /// The record surface of PersistentObject: its parameters, row and reader mapping and copies.
    /// </summary>
    public interface IPersistentObject : ISendPropertyChanged
    {
        SqlParamDictionary DataParams { get; set; }
        void BuildDataParams();
        void UpdateDataParameters(SqlParamDictionary paramlist);
        void ParseRow(DataRow row);
        void ReadReader(PersistentObject item, ReaderWrapper reader);
        void CopyDataFrom(PersistentObject existing);
        PersistentObject GetCopy();
        bool IsEqual(PersistentObject copy);
        object RowID { get; }
    }
}
