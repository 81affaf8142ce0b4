/*
 * Maps one row of the InvoicePayment table to six nullable properties and moves them between a
 * DataRow, a data reader, SQL parameters and other IInvoicePayment objects. Column and Parameter
 * attributes record each property's column name and SQL type, plus a length of 100 for No. The
 * string constants give the insert statement and the SET list for updates. Loading goes through
 * ParseRow or ReadReader, which assign via the setters. Saving goes through ToRow, or through
 * BuildDataParams, which creates one parameter per column, and UpdateDataParameters, which writes
 * the current values under the same keys. The copy overloads at the end funnel into
 * Copy(IInvoicePayment).
 */
using System;
using System.Data;
using SysData = System.Data;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;

using PersistentLib;

using SysConvert = System.Convert;

namespace BririLor

  {
    [Serializable]
    [Table("InvoicePayment")]
    public class InvoicePayment : PersistentTable,IInvoicePayment
       {

        protected Guid? _p_id;
        /// <summary>
        /// Column gives the table column and its CLR type, and Parameter gives the SQL parameter,
        /// its SqlDbType and the source column. The same names recur in the query strings and in
        /// BuildDataParams, so renaming a column means changing every place.
        /// </summary>
        [Column("ID",typeof(Guid?), false), Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Guid? _ID
          {
           get
                {
                        return _p_id;
                 }
           set {
                       SendPropertyChanging("_ID",value);
                       _p_id = value;

                       SendPropertyChanged("_ID");
                 }
          
          }
        protected Guid? _p_invoiceid;
        [Column("InvoiceID",typeof(Guid?), false), Parameter("@InvoiceID", SqlDbType.UniqueIdentifier, "InvoiceID")]
        public virtual Guid? _InvoiceID
          {
           get
                {
                        return _p_invoiceid;
                 }
           set {
                       SendPropertyChanging("_InvoiceID",value);
                       _p_invoiceid = value;

                       SendPropertyChanged("_InvoiceID");
                 }
          
          }
        protected DateTime? _p_timestamp;
        [Column("Timestamp",typeof(DateTime?), false), Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
        public virtual DateTime? _Timestamp
          {
           get
                {
                        return _p_timestamp;
                 }
           set {
                       SendPropertyChanging("_Timestamp",value);
                       _p_timestamp = value;

                       SendPropertyChanged("_Timestamp");
                 }
          
          }
        protected decimal? _p_amount;
        [Column("Amount",typeof(decimal?), false), Parameter("@Amount", SqlDbType.Decimal, "Amount")]
        public virtual decimal? _Amount
          {
           get
                {
                        return _p_amount;
                 }
           set {
                       SendPropertyChanging("_Amount",value);
                       _p_amount = value;

                       SendPropertyChanged("_Amount");
                 }
          
          }
        protected string _p_no;
        /// <summary>
        /// Unlike the other columns, No carries a length of 100 in both attributes for its NVarChar
        /// value.
        /// </summary>
        [Column("No",typeof(string), 100), Parameter("@No", SqlDbType.NVarChar, 100, "No")]
        public virtual string _No
          {
           get
                {
                        return _p_no;
                 }
           set {
                       SendPropertyChanging("_No",value);
                       _p_no = value;

                       SendPropertyChanged("_No");
                 }
          
          }
        protected byte? _p_method;
        [Column("Method",typeof(byte?), false), Parameter("@Method", SqlDbType.TinyInt, "Method")]
        public virtual byte? _Method
          {
           get
                {
                        return _p_method;
                 }
           set {
                       // Widened to int? for the notification only; the field keeps the byte.
                       SendPropertyChanging("_Method",(int?)value);
                       _p_method = value;

                       SendPropertyChanged("_Method");
                 }
          
          }

          
          #region Persistent Table Methods
          public enum Fields
           {
            _ID,
            _InvoiceID,
            _Timestamp,
            _Amount,
            _No,
            _Method
           }//EOF enum

        protected static string DefaultInsertQuery = "Insert into InvoicePayment ( ID, InvoiceID, Timestamp, Amount, No, Method) Values ( @ID, @InvoiceID, @Timestamp, @Amount, @No, @Method )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, InvoiceID = @InvoiceID, Timestamp = @Timestamp, Amount = @Amount, No = @No, Method = @Method";

         public override string PhysicalTableName
            { get { return "InvoicePayment"; } }

            public override string InsertCommandText
                    { get { return DefaultInsertQuery; } }

            public override string UpdateCommandSetText
                    { get { return DefaultUpdateSetQuery; } }

         /// <summary>
         /// Each value is fetched by column name and cast straight to its nullable type. These
         /// casts unbox, so a column must yield exactly that boxed type or null. A boxed int
         /// arriving for Method would throw InvalidCastException rather than convert.
         /// </summary>
         public override void ParseRow(DataRow row)
          {
          _ID = (Guid?)GetRowValue(row, "ID");
          _InvoiceID = (Guid?)GetRowValue(row, "InvoiceID");
          _Timestamp = (DateTime?)GetRowValue(row, "Timestamp");
          _Amount = (decimal?)GetRowValue(row, "Amount");
          _No = (string)GetRowValue(row, "No");
          _Method = (byte?)GetRowValue(row, "Method");
          }

         /// <summary>
         /// The item is cast to InvoicePayment, so any other PersistentObject throws. Fields are
         /// requested under upper-case names and written through the target's setters, which raise
         /// notifications on the target, not on this object.
         /// </summary>
         public override void ReadReader(PersistentObject item, ReaderWrapper reader)
          {
          InvoicePayment target = (InvoicePayment)item;
          target._ID = (Guid?)reader.GetField("ID");
          target._InvoiceID = (Guid?)reader.GetField("INVOICEID");
          target._Timestamp = (DateTime?)reader.GetField("TIMESTAMP");
          target._Amount = (decimal?)reader.GetField("AMOUNT");
          target._No = (string)reader.GetField("NO");
          target._Method = (byte?)reader.GetField("METHOD");
          }

         /// <summary>
         /// Writes the six values into the supplied row under their column names, between the
         /// BeforeToRow and AfterToRow hooks, and returns that same row instance.
         /// </summary>
         public override DataRow ToRow(DataRow row)
          {
          BeforeToRow(row);
          SetRowValue(row, "ID", _ID);
          SetRowValue(row, "InvoiceID", _InvoiceID);
          SetRowValue(row, "Timestamp", _Timestamp);
          SetRowValue(row, "Amount", _Amount);
          SetRowValue(row, "No", _No);
          SetRowValue(row, "Method", _Method);
          AfterToRow(row);
          return row;
          }

         /// <summary>
         /// Replaces DataParams with a fresh dictionary, dropping any parameters built earlier.
         /// Each parameter is keyed by its @-prefixed name and has SourceColumn set to the
         /// unprefixed column name, pairing it with the row columns that ToRow writes.
         /// </summary>
         public override void BuildDataParams()
          {
          DataParams = new SqlParamDictionary();

          IDbDataParameter idParam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
          idParam.SourceColumn = "ID";
          DataParams.Add("@ID", idParam);

          IDbDataParameter invoiceIdParam = SqlFactory.CreateParam("@InvoiceID", SqlDbType.UniqueIdentifier);
          invoiceIdParam.SourceColumn = "InvoiceID";
          DataParams.Add("@InvoiceID", invoiceIdParam);

          IDbDataParameter timestampParam = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
          timestampParam.SourceColumn = "Timestamp";
          DataParams.Add("@Timestamp", timestampParam);

          IDbDataParameter amountParam = SqlFactory.CreateParam("@Amount", SqlDbType.Decimal);
          amountParam.SourceColumn = "Amount";
          DataParams.Add("@Amount", amountParam);

          IDbDataParameter noParam = SqlFactory.CreateParam("@No", SqlDbType.NVarChar);
          noParam.SourceColumn = "No";
          DataParams.Add("@No", noParam);

          IDbDataParameter methodParam = SqlFactory.CreateParam("@Method", SqlDbType.TinyInt);
          methodParam.SourceColumn = "Method";
          DataParams.Add("@Method", methodParam);
          }

         /// <summary>
         /// Uses the same @-prefixed keys that BuildDataParams registers.
         /// </summary>
         public override void UpdateDataParameters(SqlParamDictionary paramlist)
          {
          SetParameterValue(paramlist, "@ID", _ID);
          SetParameterValue(paramlist, "@InvoiceID", _InvoiceID);
          SetParameterValue(paramlist, "@Timestamp", _Timestamp);
          SetParameterValue(paramlist, "@Amount", _Amount);
          SetParameterValue(paramlist, "@No", _No);
          SetParameterValue(paramlist, "@Method", _Method);
          }
          #endregion

          
        #region Copy and Compare Methods
         /// <summary>
         /// Field-level copy with no setter calls, hence no notifications; a null source does
         /// nothing.
         /// </summary>
         protected virtual void InternalCopy(InvoicePayment existingobject)
          {
           if (existingobject == null)
                   { return; }

          _p_id = existingobject._p_id;
          _p_invoiceid = existingobject._p_invoiceid;
          _p_timestamp = existingobject._p_timestamp;
          _p_amount = existingobject._p_amount;
          _p_no = existingobject._p_no;
          _p_method = existingobject._p_method;
          }

         public virtual void Copy(IInvoicePayment existingobject)
          {
           if (existingobject == null)
                   { return; }

          _ID = existingobject._ID;
          _InvoiceID = existingobject._InvoiceID;
          _Timestamp = existingobject._Timestamp;
          _Amount = existingobject._Amount;
          _No = existingobject._No;
          _Method = existingobject._Method;
          }
        
        /// <summary>
        /// True only when all six properties match. Nulls on both sides count as equal, _No is
        /// compared by string content, and _Timestamp by DateTime ticks, so its Kind is ignored.
        /// </summary>
        public virtual bool IsEqual(IInvoicePayment existingobject)
          {
           if (existingobject == null) {return false;}
          
           if( _ID != existingobject._ID) return false;
          
           if( _InvoiceID != existingobject._InvoiceID) return false;
          
           if( _Timestamp != existingobject._Timestamp) return false;
          
           if( _Amount != existingobject._Amount) return false;
          
           if( _No != existingobject._No) return false;
          
           if( _Method != existingobject._Method) return false;
           return true;
          }

         /// <summary>
         /// Runs InitializeObject with the source first, then copies the six values through the
         /// setters. This overload is chosen over Copy(IInvoicePayment) whenever the argument's
         /// static type is InvoicePayment.
         /// </summary>
         public virtual void Copy(InvoicePayment existingobject)
          {
          InitializeObject(existingobject);
          Copy((IInvoicePayment)existingobject);
          }

         public virtual InvoicePayment Copy()
          {
          InvoicePayment copy = new InvoicePayment();
          copy.Copy(this);
          return copy;
          }

         /// <summary>
         /// Creates a T through its parameterless constructor and fills it via
         /// Copy(InvoicePayment). That method is virtual, so a subclass override of it runs.
         /// </summary>
         public virtual T Copy<T>() where T : InvoicePayment, new()
          {
          T copy = new T();
          copy.Copy(this);
          return copy;
          }

         private XmlSerializer GetXmlSerializer()
          {
          return new XmlSerializer(typeof(InvoicePayment));
          }

         /// <summary>
         /// The cast throws for a PersistentObject that does not implement IInvoicePayment; null
         /// passes the cast and Copy then ignores it.
         /// </summary>
         public override void CopyDataFrom(PersistentObject existing)
          {
          Copy((IInvoicePayment)existing);
          }

         /// <summary>
         /// Builds a plain InvoicePayment rather than an instance of the runtime type, so a
         /// subclass is copied into the base type.
         /// </summary>
         public override PersistentObject GetCopy()
          {
          InvoicePayment copy = new InvoicePayment();
          copy.InitializeObject(this);
          copy.Copy(this);
          return copy;
          }

         /// <summary>
         /// A null argument passes the cast and yields false; an object that is not an
         /// IInvoicePayment throws InvalidCastException.
         /// </summary>
         public override bool IsEqual(PersistentObject copy)
          {
          return IsEqual((IInvoicePayment)copy);
          }
         #endregion
       }//EOF Class
  }
