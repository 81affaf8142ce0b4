/*
 * Builds SQL text for a PersistentTable subclass by reflecting over its public properties. A
 * property takes part only if it carries a ColumnAttribute, and most statements also need a
 * ParameterAttribute, whose name becomes the placeholder. BuildSelect, BuildInsert, BuildUpdate
 * and BuildDelete each write the fixed keywords and the table name, then pass one StringBuilder to
 * the part builders, which append column lists, placeholders and conditions. The owning table
 * supplies its type, its PhysicalTableName and, for select filters, its current property values,
 * so it must be given through the constructor before any non-static builder runs. The two
 * exception collections let callers drop named columns from insert and update lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Reflection;

namespace PersistentLib
{
    /// <summary>
    /// Holds the placeholder name, database type, generic type, size and source column for one
    /// property. CommandBuilder reads only ParameterName and Name from it. DataType and Column are
    /// second names for the stored GenericType and SourceColumn values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ParameterAttribute : Attribute
    {
        private string _paramname;
        private object _dbtype;
        private object _gentype;
        private int _size;
        private string _sourcecolumn;

        public string Name
        {
            // Returns ParameterName with one leading @ removed, so "@Id" reads as "Id" and "Id"
            // stays "Id". A second @ is kept, because Remove(0, 1) drops only the first character.
            // ParameterName must be set before this is read, since StartsWith is called on it.
            get
            {
                if (this.ParameterName.StartsWith("@", StringComparison.Ordinal))
                {
                    return this.ParameterName.Remove(0, 1);
                }
                else
                {
                    return this.ParameterName;
                }
            }
            // Stores the value as the whole ParameterName without adding an @, so after Name =
            // "Id" both properties read "Id".
            set
            {
                this.ParameterName = value;
            }
        }
        public string ParameterName
        {
            get
            {
                return _paramname;
            }
            set
            {
                _paramname = value;
            }
        }

        /// <summary>
        /// A DbType or SqlDbType value; null leaves the database type unset.
        /// </summary>
        public object DbType
        {
            get
            {
                return _dbtype;
            }
            set
            {
                _dbtype = value;
            }
        }

        /// <summary>
        /// Shares its field with DataType, so setting either one changes both.
        /// </summary>
        public object GenericType
        {
            get
            {
                return _gentype;
            }
            set
            {
                _gentype = value;
            }
        }
        /// <summary>
        /// Named form of GenericType.
        /// </summary>
        public object DataType
        {
            get
            {
                return _gentype;
            }
            set
            {
                _gentype = value;
            }
        }
        /// <summary>
        /// Stays 0 unless it is set or passed to the four-argument constructor; CommandBuilder does
        /// not read it.
        /// </summary>
        public int Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
        /// <summary>
        /// Shares its field with Column, so setting either one changes both.
        /// </summary>
        public string SourceColumn
        {
            get
            {
                return _sourcecolumn;
            }
            set
            {
                _sourcecolumn = value;
            }
        }

        /// <summary>
        /// Named form of SourceColumn.
        /// </summary>
        public string Column
        {
            get
            {
                return _sourcecolumn;
            }
            set
            {
                _sourcecolumn = value;
            }
        }

        public ParameterAttribute()
        {
        }
        /// <summary>
        /// Sets the three values through their properties; Size keeps its default of 0.
        /// </summary>
        public ParameterAttribute(string ParameterName, object genericType, string SourceColumn)
        {
            this.ParameterName = ParameterName;
            this.GenericType = genericType;
            this.SourceColumn = SourceColumn;
        }
        public ParameterAttribute(string ParameterName, object genericType, int Size, string SourceColumn)
        {
            this.ParameterName = ParameterName;
            this.GenericType = genericType;
            this.Size = Size;
            this.SourceColumn = SourceColumn;
        }
    }

    /// <summary>
    /// Carries no data. Its presence on a property that also has Column and Parameter attributes
    /// puts that column into the key condition that BuildUpdateDeleteWhereClause writes for updates
    /// and deletes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute()
        {
        }
    }

    public class CommandBuilder
    {
        /// <summary>
        /// Column names left out of the insert list. It stays null until set or first filled by
        /// AddInsertExceptions, and null means nothing is left out.
        /// </summary>
        Collection<string> insertexceptions;
        /// <summary>
        /// Column names left out of the SET list, matched without any prefix; null means nothing is
        /// left out.
        /// </summary>
        Collection<string> updateexceptions;
        /// <summary>
        /// Table whose type and values drive every non-static builder. It stays null with the
        /// parameterless constructor, and the builders that read it fail in that case.
        /// </summary>
        PersistentTable owner;

        public CommandBuilder()
        {
        }
        public CommandBuilder(PersistentTable table)
        {
            this.owner = table;
        }
        /// <summary>
        /// Lists every ColumnAttribute property, then adds a where clause that filters on the
        /// properties whose current values are set.
        /// </summary>
        public virtual string BuildSelect()
        {
            StringBuilder columnsbuilder = new StringBuilder();
            columnsbuilder.Append("Select ");
            CommandBuilder.BuildSelectQueryPart(this.owner.GetType(), "", columnsbuilder);

            columnsbuilder.Append(" from ");
            columnsbuilder.Append(this.owner.PhysicalTableName);
            columnsbuilder.Append(" ");

            // Remembers where " where " starts so it can be cut back out if no condition gets
            // written.
            int whereclausepos = columnsbuilder.Length;
            columnsbuilder.Append(" where ");
            int posbeforebuild = columnsbuilder.Length;
            this.BuildSelectWhereClause("", columnsbuilder);
            if (posbeforebuild == columnsbuilder.Length)
            {
                // No condition was appended, so seven characters are removed starting one before
                // the keyword: the space after the table name plus " where". For table T, "from T
                // where " becomes "from T ".
                columnsbuilder.Remove(whereclausepos - 1, posbeforebuild - whereclausepos);
            }

            return columnsbuilder.ToString();
        }
        /// <summary>
        /// Builds the column list and the Values list in two builders side by side and joins them,
        /// so position n of the column list always pairs with position n of the Values list.
        /// </summary>
        public virtual string BuildInsert()
        {
            StringBuilder columnsbuilder = new StringBuilder();
            StringBuilder paramsbuilder = new StringBuilder();

            columnsbuilder.Append("Insert into ");
            columnsbuilder.Append(this.owner.PhysicalTableName);
            columnsbuilder.Append(" ( ");

            paramsbuilder.Append(" Values ( ");
            this.BuildInsertQueryPart(this.owner.GetType(), "", columnsbuilder, paramsbuilder);
            columnsbuilder.Append(" ) ");
            paramsbuilder.Append(" ) ");

            return columnsbuilder.ToString() + paramsbuilder.ToString();
        }

        /// <summary>
        /// Writes SET items for every non-auto-increment parameter column and a where clause on the
        /// primary-key columns. When no key condition is produced, it throws
        /// NotImplementedException instead of returning an Update without a condition.
        /// </summary>
        public virtual string BuildUpdate()
        {
            StringBuilder bldr = new StringBuilder();
            bldr.Append("Update ");
            bldr.Append(this.owner.PhysicalTableName);
            bldr.Append(" Set ");
            this.BuildUpdateQueryPart(this.owner.GetType(), bldr);
            bldr.Append(" ");
            bldr.Append(" where ");
            int insrt = bldr.Length;

            this.BuildUpdateDeleteWhereClause(bldr);
            if (insrt == bldr.Length) throw new NotImplementedException("Where Clause");

            return bldr.ToString();
        }
        /// <summary>
        /// Each non-null argument replaces one generated part and is appended as given. A null
        /// argument falls back to the owner's table name, the generated SET list or the key where
        /// clause. The empty-where check runs only on a generated clause.
        /// </summary>
        public virtual string BuildUpdate(string setpart, string tablename, string wherepart)
        {
            StringBuilder bldr = new StringBuilder();
            bldr.Append("Update ");
            if (tablename != null)
            {
                bldr.Append(tablename);
            }
            else
            {
                bldr.Append(this.owner.PhysicalTableName);
            }
            bldr.Append(" Set ");
            if (setpart != null)
            {
                bldr.Append(setpart);
            }
            else
            {
                this.BuildUpdateQueryPart(this.owner.GetType(), bldr);
            }
            bldr.Append(" ");

            bldr.Append(" where ");
            if (wherepart != null)
            {
                bldr.Append(wherepart);
            }
            else
            {
                int insrt = bldr.Length;
                this.BuildUpdateDeleteWhereClause(bldr);
                if (insrt == bldr.Length) throw new NotImplementedException("Where Clause");
            }

            return bldr.ToString();
        }
        /// <summary>
        /// Deletes by primary key only. It throws when the owner's type has no property that
        /// carries PrimaryKey, Column and Parameter attributes together.
        /// </summary>
        public virtual string BuildDelete()
        {
            StringBuilder bldr = new StringBuilder();
            bldr.Append("Delete from ");
            bldr.Append(this.owner.PhysicalTableName);
            bldr.Append(" where ");
            int insrt = bldr.Length;

            this.BuildUpdateDeleteWhereClause(bldr);
            if (insrt == bldr.Length) throw new NotImplementedException("where Clause");

            return bldr.ToString();
        }
        /// <summary>
        /// Uses the same fallbacks as the three-argument BuildUpdate: non-null values are used as
        /// given, null ones are generated, and only a generated where clause is checked for being
        /// empty.
        /// </summary>
        public virtual string BuildDelete(string tablename, string wherepart)
        {
            StringBuilder bldr = new StringBuilder();
            bldr.Append("Delete from ");
            if (tablename != null)
            {
                bldr.Append(tablename);
            }
            else
            {
                bldr.Append(this.owner.PhysicalTableName);
            }
            bldr.Append(" where ");

            if (wherepart != null)
            {
                bldr.Append(wherepart);
            }
            else
            {
                int insrt = bldr.Length;
                this.BuildUpdateDeleteWhereClause(bldr);
                if (insrt == bldr.Length) throw new NotImplementedException("Where Clause");
            }

            return bldr.ToString();
        }


        /// <summary>
        /// Static, so it works from a Type alone without an owner. It appends the ColumnAttribute
        /// column names, comma-separated and each prefixed verbatim; prefix "t." with columns Id
        /// and Name gives "t.Id, t.Name". A null Builder gets a fresh one, and the builder used is
        /// returned. Columns follow the order GetProperties returns, which reflection does not fix.
        /// </summary>
        protected static StringBuilder BuildSelectQueryPart(Type typeinfo, string Prefix, StringBuilder Builder)
        {
            StringBuilder bldr = (Builder == null ? new StringBuilder() : Builder);
            PropertyInfo[] infos = typeinfo.GetProperties();
            int colcnt = 0;
            foreach (PropertyInfo info in infos)
            {
                ColumnAttribute cattr = Helper.ReflectionGetAttribute(info, typeof(ColumnAttribute)) as ColumnAttribute;
                if (cattr != null)
                {
                    // colcnt counts the items written so far, so a separator goes only between
                    // items and never before the first.
                    if (colcnt > 0) bldr.Append(", ");
                    bldr.Append(Prefix + cattr.ColumnName);
                    colcnt++;
                }
            }
            return bldr;
        }
        /// <summary>
        /// Adds one Column=ParameterName condition, joined by " and ", for each property with both
        /// Column and Parameter attributes whose current value on the owner counts as set. Unset
        /// properties stay out of the filter, so an owner whose values are all unset yields no
        /// condition.
        /// </summary>
        protected StringBuilder BuildSelectWhereClause(string Prefix, StringBuilder Builder)
        {
            StringBuilder bldr = (Builder == null ? new StringBuilder() : Builder);
            PropertyInfo[] infos = this.owner.GetType().GetProperties();
            int colcnt = 0;
            foreach (PropertyInfo info in infos)
            {
                ColumnAttribute cattr = Helper.ReflectionGetAttribute(info, typeof(ColumnAttribute)) as ColumnAttribute;
                if (cattr != null)
                {
                    ParameterAttribute parattr = Helper.ReflectionGetAttribute(info, typeof(ParameterAttribute)) as ParameterAttribute;
                    if (parattr != null)
                    {
                        bool bret = false;

                        object setvalue = info.GetValue(this.owner, null);
                        // A value-type property counts as set when the column attribute's
                        // IsDefaultValue reports the boxed value as not default. A Nullable
                        // property with no value comes back as null and takes the else branch,
                        // where null counts as unset. Reference types count as set when non-null.
                        if (info.PropertyType.IsValueType && setvalue != null)
                        {
                            bret = !cattr.IsDefaultValue(setvalue);
                        }
                        else
                        {
                            bret = (setvalue == null ? false : true);
                        }

                        if (bret)
                        {
                            if (colcnt > 0) bldr.Append(" and ");
                            bldr.Append(Prefix + cattr.ColumnName);
                            bldr.Append("=");
                            // Uses ParameterName as written, keeping any leading @, while the
                            // insert, update and key builders use Name.
                            bldr.Append(parattr.ParameterName);
                            colcnt++;
                        }
                    }
                }
            }
            return bldr;
        }
        /// <summary>
        /// Skips auto-increment columns, properties without ParameterAttribute, and columns named
        /// in InsertExceptions. The exception lookup uses the prefixed name, so with a prefix the
        /// entries must include it. Each column and its placeholder are appended in the same step,
        /// so both lists keep the same order and count.
        /// </summary>
        protected void BuildInsertQueryPart(Type typeinfo, string Prefix, StringBuilder columnbuilder, StringBuilder paramsbuilder)
        {
            PropertyInfo[] infos = typeinfo.GetProperties();

            int colcnt = 0;
            foreach (PropertyInfo info in infos)
            {
                ColumnAttribute cattr = Helper.ReflectionGetAttribute(info, typeof(ColumnAttribute)) as ColumnAttribute;
                if (cattr != null)
                {
                    if (cattr.AutoIncrement) continue;
                    ParameterAttribute parattr = Helper.ReflectionGetAttribute(info, typeof(ParameterAttribute)) as ParameterAttribute;
                    if (parattr != null)
                    {
                        // An excluded column appends nothing and does not advance colcnt, so the
                        // next column gets no stray comma.
                        if (this.InsertExceptions != null && this.InsertExceptions.Contains(Prefix + cattr.ColumnName))
                        {
                        }
                        else
                        {
                            if (colcnt > 0)
                            {
                                columnbuilder.Append(", ");
                                paramsbuilder.Append(", ");
                            }
                            columnbuilder.Append(Prefix + cattr.ColumnName);
                            paramsbuilder.Append(parattr.Name);
                            colcnt++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes "Column = Name" pairs separated by commas for the same columns
        /// BuildInsertQueryPart would take, except that UpdateExceptions is matched against the
        /// bare column name. It does not read the owner, so it works for any given type.
        /// </summary>
        public StringBuilder BuildUpdateQueryPart(Type typeinfo, StringBuilder Builder)
        {
            StringBuilder bldr = (Builder == null ? new StringBuilder() : Builder);
            PropertyInfo[] infos = typeinfo.GetProperties();
            int colcnt = 0;
            foreach (PropertyInfo info in infos)
            {
                ColumnAttribute cattr = Helper.ReflectionGetAttribute(info, typeof(ColumnAttribute)) as ColumnAttribute;
                if (cattr != null)
                {
                    if (cattr.AutoIncrement) continue;
                    ParameterAttribute parattr = Helper.ReflectionGetAttribute(info, typeof(ParameterAttribute)) as ParameterAttribute;
                    if (parattr != null)
                    {
                        if (this.UpdateExceptions != null && this.UpdateExceptions.Contains(cattr.ColumnName))
                        {
                        }
                        else
                        {
                            if (colcnt > 0) bldr.Append(", ");
                            bldr.Append(cattr.ColumnName);
                            bldr.Append(" = ");
                            bldr.Append(parattr.Name);
                            colcnt++;
                        }
                    }
                }
            }
            return bldr;
        }
        /// <summary>
        /// Writes "Column=Name" conditions joined by " and " for properties that carry PrimaryKey,
        /// Column and Parameter attributes; a key property missing either of the other two adds
        /// nothing. Unlike the select filter, values are not checked, so every such key column is
        /// included. Callers detect an empty result by comparing the builder length before and
        /// after the call.
        /// </summary>
        public StringBuilder BuildUpdateDeleteWhereClause(StringBuilder Builder)
        {
            StringBuilder bldr = (Builder == null ? new StringBuilder() : Builder);
            PropertyInfo[] infos = this.owner.GetType().GetProperties();
            int colcnt = 0;
            foreach (PropertyInfo info in infos)
            {
                PrimaryKeyAttribute pkattr = Helper.ReflectionGetAttribute(info, typeof(PrimaryKeyAttribute)) as PrimaryKeyAttribute;
                if (pkattr != null)
                {
                    ColumnAttribute cattr = Helper.ReflectionGetAttribute(info, typeof(ColumnAttribute)) as ColumnAttribute;
                    if (cattr != null)
                    {
                        ParameterAttribute parattr = Helper.ReflectionGetAttribute(info, typeof(ParameterAttribute)) as ParameterAttribute;
                        if (parattr != null)
                        {
                            if (colcnt > 0) bldr.Append(" and ");
                            bldr.Append(cattr.ColumnName);
                            bldr.Append("=");
                            bldr.Append(parattr.Name);
                            colcnt++;
                        }
                    }
                }
            }
            return bldr;
        }

        /// <summary>
        /// Can be replaced as a whole; AddInsertExceptions appends to whatever collection is set
        /// here.
        /// </summary>
        public Collection<string> InsertExceptions
        {
            get
            {
                return insertexceptions;
            }
            set
            {
                insertexceptions = value;
            }
        }
        public Collection<string> UpdateExceptions
        {
            get
            {
                return updateexceptions;
            }
            set
            {
                updateexceptions = value;
            }
        }

        /// <summary>
        /// Creates the collection on first use and appends the items as given, duplicates included.
        /// A duplicate has no extra effect, since the builders only test Contains.
        /// </summary>
        public virtual void AddInsertExceptions(params string[] items)
        {
            if (insertexceptions == null) insertexceptions = new Collection<string>();
            foreach (string item in items)
            {
                insertexceptions.Add(item);
            }
        }
        /// <summary>
        /// Works like AddInsertExceptions but fills the update list, which is matched against bare
        /// column names.
        /// </summary>
        public virtual void AddUpdateExceptions(params string[] items)
        {
            if (updateexceptions == null) updateexceptions = new Collection<string>();
            foreach (string item in items)
            {
                updateexceptions.Add(item);
            }
        }
    }
}
