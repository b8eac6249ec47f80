/*
 * Wraps a SQLite database file for raw queries and for reflection-based entity mapping. Every
 * command passes through Run, which either reuses a held connection and transaction or opens a
 * short-lived connection that is closed after the command. When Writeable is set, the first
 * command opens a connection and transaction that stay held until Commit, RollBack or Close ends
 * them. The entity methods read AttributeMapping properties to find the table and columns and
 * check them against the table's real columns. They build SQL with @p0, @p1 placeholders and
 * convert values through Cast.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    public class StreamContext
    {
        private string _DbName;
        /// <summary>
        /// Set only in writeable mode, from the first command until End; null otherwise.
        /// </summary>
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        /// <summary>
        /// Read only when a new connection is opened, so it must be set before the first command to
        /// take effect.
        /// </summary>
        public bool Writeable = false;

        public StreamContext(string cDbName)
        {
            _DbName = cDbName;
        }

        /// <summary>
        /// Runs cText with its parameters and buffers each row as an object array, appending column
        /// names to cNames, which callers pass empty. An nTop of 0 or less reads all rows; nTop 1
        /// stops after the first row.
        /// </summary>
        internal List<object[]> Query(string cText, IList<object> objValues, int nTop, List<string> cNames)
        {
            List<object[]> objRows = new List<object[]>();
            Run(cText, objValues, objCommand =>
            {
                using (SqliteDataReader objReader = objCommand.ExecuteReader())
                {
                    for (int I = 0; I < objReader.FieldCount; I++)
                    {
                        // Names are added before any row is read, so they are present even for an
                        // empty result.
                        cNames.Add(objReader.GetName(I));
                    }
                    while ((nTop <= 0 || objRows.Count < nTop) && objReader.Read())
                    {
                        object[] objRow = new object[objReader.FieldCount];
                        objReader.GetValues(objRow);
                        objRows.Add(objRow);
                    }
                }
                return 0;
            });
            return objRows;
        }

        /// <summary>
        /// Turns each row into a VContexts keyed by column name, with every value cast to text, so
        /// nulls become empty strings.
        /// </summary>
        internal List<VContexts> RetrieveRows(string cText, params object[] objValues)
        {
            List<string> cNames = new List<string>();
            List<VContexts> objRows = new List<VContexts>();
            foreach (object[] objRow in Query(cText, objValues, 0, cNames))
            {
                VContexts objContexts = new VContexts();
                for (int I = 0; I < cNames.Count; I++)
                {
                    objContexts[cNames[I]] = (string)Cast(objRow[I], typeof(string));
                }
                objRows.Add(objContexts);
            }
            return objRows;
        }

        internal VContexts RetrieveRow(string cText, params object[] objValues)
        {
            List<VContexts> objRows = RetrieveRows(cText, objValues);
            // An empty VContexts stands for no row, so callers never receive null.
            return objRows.Count > 0 ? objRows[0] : new VContexts();
        }

        internal int Execute(string cText, IList<object> objValues)
        {
            return Run(cText, objValues, objCommand => objCommand.ExecuteNonQuery());
        }

        private int Run(string cText, IList<object> objValues, Func<SqliteCommand, int> objWork)
        {
            SqliteConnection objConnection = _Connection;
            if (objConnection == null)
            {
                // A connection opened here becomes the held one only in writeable mode, where a
                // transaction also begins on it.
                objConnection = new SqliteConnection("Data Source=" + _DbName + ";Version=3;Default Timeout=30");
                objConnection.Open();
                if (Writeable)
                {
                    _Connection = objConnection;
                    _Transaction = objConnection.BeginTransaction();
                }
            }
            try
            {
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = cText;
                    // _Transaction is null outside writeable mode, so the command then runs with
                    // no transaction.
                    objCommand.Transaction = _Transaction;
                    for (int I = 0; I < objValues.Count; I++)
                    {
                        objCommand.Parameters.Add(new SqliteParameter("@p" + I, objValues[I] ?? DBNull.Value));
                    }
                    return objWork(objCommand);
                }
            }
            finally
            {
                // Closes only a connection opened just for this command; the held writeable
                // connection stays open until End.
                if (objConnection != _Connection)
                {
                    objConnection.Close();
                }
            }
        }

        internal List<string> Columns(string cTable, bool IsKeyOnly)
        {
            List<string> cColumns = new List<string>();
            // Double quotes are removed so the name stays inside the quoted identifier.
            foreach (VContexts objColumn in RetrieveRows("PRAGMA table_info(\"" + cTable.Replace("\"", "") + "\")"))
            {
                if (!IsKeyOnly || objColumn.getInteger("pk") > 0)
                {
                    cColumns.Add(objColumn["name"]);
                }
            }
            return cColumns;
        }

        /// <summary>
        /// Converts a column value to objType. Null or DBNull becomes empty text for strings and
        /// the type's default otherwise, e.g. 0 for int; string is handled separately because it
        /// has no parameterless constructor.
        /// </summary>
        internal static object Cast(object objValue, Type objType)
        {
            if (objValue == null || objValue is DBNull)
            {
                return objType == typeof(string) ? "" : Activator.CreateInstance(objType);
            }
            // Values that are not DateTime, such as SQLite text, are parsed with the invariant
            // culture.
            if (objType == typeof(DateTime) && !(objValue is DateTime))
            {
                return DateTime.Parse(Convert.ToString(objValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            if (objType == typeof(string) && objValue is DateTime)
            {
                // Dates become text in a sortable 24-hour format.
                return ((DateTime)objValue).ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Other values use Convert.ChangeType with the invariant culture, so "1.5" becomes 1.5
            // as a decimal whatever the server locale.
            return Convert.ChangeType(objValue, objType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps column names to properties case-insensitively for every property carrying
        /// AttributeMapping, ignoring those whose TableName is VARIABLE. cTable takes the TableName
        /// of the last mapped property found and stays empty when none is mapped.
        /// </summary>
        private static Dictionary<string, PropertyInfo> Mapping(Type objType, out string cTable)
        {
            cTable = "";
            Dictionary<string, PropertyInfo> objProperties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo objProperty in objType.GetProperties())
            {
                AttributeMapping objMapping = (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
                if (objMapping != null && objMapping.TableName != "VARIABLE")
                {
                    cTable = objMapping.TableName;
                    objProperties[objMapping.ColumnName] = objProperty;
                }
            }
            return objProperties;
        }

        /// <summary>
        /// Copies each result column that has a mapped property, cast to the property type. Columns
        /// without a property are skipped, and properties without a column keep their values. The
        /// entity is then marked as existing.
        /// </summary>
        private static void Fill(EntityObject objEntity, Dictionary<string, PropertyInfo> objProperties, List<string> cNames, object[] objRow)
        {
            for (int I = 0; I < cNames.Count; I++)
            {
                PropertyInfo objProperty;
                if (objProperties.TryGetValue(cNames[I], out objProperty))
                {
                    objProperty.SetValue(objEntity, Cast(objRow[I], objProperty.PropertyType), null);
                }
            }
            objEntity.Verified = true;
        }

        /// <summary>
        /// Builds SQL from the criteria against the table's real columns, runs it with the
        /// collected parameters, and creates one filled EntityType instance per row. EntityType
        /// needs a public parameterless constructor and must derive from EntityObject for the cast.
        /// </summary>
        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            string cTable;
            Dictionary<string, PropertyInfo> objProperties = Mapping(objCriteria.EntityType, out cTable);
            List<object> objValues = new List<object>();
            string cText = objCriteria.Sql(cTable, Columns(cTable, false), objValues);
            List<string> cNames = new List<string>();
            List<EntityObject> objEntitys = new List<EntityObject>();
            foreach (object[] objRow in Query(cText, objValues, 0, cNames))
            {
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                Fill(objEntity, objProperties, cNames, objRow);
                objEntitys.Add(objEntity);
            }
            return objEntitys;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            // An EntityType that is not assignable to T makes the cast throw InvalidCastException.
            return RetrieveEntitys(objCriteria).ConvertAll(objEntity => (T)objEntity);
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            List<EntityObject> objEntitys = RetrieveEntitys(objCriteria);
            // Returns null when nothing matches; every matching row is still read and filled
            // first.
            return objEntitys.Count > 0 ? objEntitys[0] : null;
        }

        private string KeyWhere(EntityObject objEntity, Dictionary<string, PropertyInfo> objProperties, string cTable, List<object> objValues)
        {
            List<string> cTerms = new List<string>();
            foreach (string cKey in Columns(cTable, true))
            {
                cTerms.Add(cKey + " = @p" + objValues.Count);
                objValues.Add(objProperties[cKey].GetValue(objEntity, null));
            }
            return " WHERE " + string.Join(" AND ", cTerms);
        }

        /// <summary>
        /// Reloads the entity by its key values; Verified is cleared first and set again only by
        /// Fill, so afterwards it tells whether the row exists.
        /// </summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            string cTable;
            Dictionary<string, PropertyInfo> objProperties = Mapping(objEntity.GetType(), out cTable);
            List<object> objValues = new List<object>();
            string cText = "SELECT * FROM " + cTable + KeyWhere(objEntity, objProperties, cTable, objValues);
            List<string> cNames = new List<string>();
            List<object[]> objRows = Query(cText, objValues, 1, cNames);
            objEntity.Verified = false;
            if (objRows.Count > 0)
            {
                Fill(objEntity, objProperties, cNames, objRows[0]);
            }
        }

        public void SaveChanges(EntityObject objEntity)
        {
            string cTable;
            Dictionary<string, PropertyInfo> objProperties = Mapping(objEntity.GetType(), out cTable);
            // Only table columns that have a mapped property are written, in table order.
            List<string> cColumns = Columns(cTable, false).FindAll(c => objProperties.ContainsKey(c));
            List<object> objValues = new List<object>();
            List<string> cParams = new List<string>();
            foreach (string cColumn in cColumns)
            {
                // UPDATE entries read "col = @pN" and INSERT entries just "@pN", e.g. columns A
                // and B give "A = @p0, B = @p1", and the key then starts at @p2.
                cParams.Add((objEntity.Verified ? cColumn + " = " : "") + "@p" + objValues.Count);
                objValues.Add(objProperties[cColumn].GetValue(objEntity, null));
            }
            if (objEntity.Verified)
            {
                Execute("UPDATE " + cTable + " SET " + string.Join(", ", cParams)
                    + KeyWhere(objEntity, objProperties, cTable, objValues), objValues);
            }
            else
            {
                Execute("INSERT INTO " + cTable + " (" + string.Join(", ", cColumns) + ") VALUES ("
                    + string.Join(", ", cParams) + ")", objValues);
            }
            // Set after either statement, so a second save of the same object updates.
            objEntity.Verified = true;
        }

        /// <summary>
        /// Deletes the row matched by the entity's key values and clears Verified.
        /// </summary>
        public void DeleteEntity(EntityObject objEntity)
        {
            string cTable;
            Dictionary<string, PropertyInfo> objProperties = Mapping(objEntity.GetType(), out cTable);
            List<object> objValues = new List<object>();
            Execute("DELETE FROM " + cTable + KeyWhere(objEntity, objProperties, cTable, objValues), objValues);
            objEntity.Verified = false;
        }

        /// <summary>
        /// Commits or rolls back the held transaction and closes its connection; does nothing when
        /// none is held, as outside writeable mode or before any command.
        /// </summary>
        private void End(bool IsCommit)
        {
            if (_Transaction != null)
            {
                if (IsCommit)
                {
                    _Transaction.Commit();
                }
                else
                {
                    _Transaction.Rollback();
                }
                _Connection.Close();
                _Transaction = null;
                _Connection = null;
            }
        }

        public void Commit()
        {
            End(true);
        }

        public void RollBack()
        {
            End(false);
        }

        /// <summary>
        /// Close rolls back any uncommitted work.
        /// </summary>
        public void Close()
        {
            End(false);
        }
    }
}
