/*
 * Describes how a property maps to a database column: its name, data type, length, decimals,
 * auto-increment, primary-key flag and default value. Several properties are aliases over the same
 * backing fields, so setting any one changes its partners. Column turns a reflected member into an
 * ADO.NET DataColumn, and IsDefaultValue compares a value with the configured default.
 */
using System;
using System.Data;
using System.Reflection;

namespace PersistentLib
{
	/// <summary>
	/// Attribute used to map an instance property as a column in a database.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Property)] 
	public sealed class ColumnAttribute : Attribute
	{
		private string m_ColumnName;
		/// <summary>
		/// Shared by DataType, PropertyType and DbType, so whichever of them is set last wins.
		/// </summary>
		private Type m_DataType;
		private int m_Length;
		private bool m_AutoIncrement;
		private int m_Decimals;
		private object m_DefaultValue;

		public ColumnAttribute()
		{
		}

		public ColumnAttribute(string ColumnName, Type DataType)
		{
			this.ColumnName = ColumnName;
			this.DataType = DataType;
		}


		public ColumnAttribute(string ColumnName, Type DataType, bool AutoIncrement)
		{
			this.ColumnName = ColumnName;
			this.DataType = DataType;
			this.AutoIncrement = AutoIncrement;
		}


		public ColumnAttribute(string ColumnName, Type DataType, int Length)
		{
			this.ColumnName = ColumnName;
			this.DataType = DataType;
			this.Length = Length;
		}

		public string ColumnName
		{
			get { return m_ColumnName; }
			set { m_ColumnName = value; }
		}

		/// <summary>
		/// Named form of ColumnName.
		/// </summary>
		public string Name
		{
			get { return m_ColumnName; }
			set { m_ColumnName = value; }
		}

		/// <summary>
		/// Named forms of DataType.
		/// </summary>
		public Type PropertyType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		public Type DbType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		/// <summary>
		/// Named form of Length.
		/// </summary>
		public int MaxLength
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		public bool PrimaryKey { get; set; }

		public Type DataType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		public int Length
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		public bool AutoIncrement
		{
			get { return m_AutoIncrement; }
			set { m_AutoIncrement = value; }
		}

		public int Decimals
		{
			get { return m_Decimals; }
			set { m_Decimals= value; }
		}

		public object DefaultValue
		{
			get          { return m_DefaultValue ; }
			set          { m_DefaultValue = value ; }
		}

		public bool IsDefaultValue(object value)
		{
			// A null default matches only null; otherwise value.Equals decides, so a boxed int 0
			// does not match a long 0 default.
			if(DefaultValue == null)
				return value == null;
			else if(value == null)
				return false;
			else
				return value.Equals(DefaultValue);
		}

		public DataColumn Column(MemberInfo info, string Prefix)
		{
			// A null ColumnName falls back to the member name, e.g. Prefix "Addr_" on member City
			// gives "Addr_City".
			string name = Prefix + (ColumnName == null ? info.Name : ColumnName);
			Type memberType = info is PropertyInfo ? ((PropertyInfo)info).PropertyType
				: info is FieldInfo ? ((FieldInfo)info).FieldType : typeof(object);
			// A DataType of typeof(object) means the member's own type is used: PropertyType for
			// properties, FieldType for fields, and object for other member kinds.
			Type type = DataType == typeof(object) ? memberType : DataType;
			return new DataColumn(name, type);
		}
	}
}
