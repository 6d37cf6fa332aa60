namespace System.Data
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using DNetFwEx;

    public static class DataRowExtensions
    {
        public static bool ContainsKey(this DataRow dataRow, string name)
        {
            return dataRow.Table.Columns.Contains(name);
        }

        public static void Add(this DataRow dataRow, string name, object value)
        {
            if (ContainsKey(dataRow: dataRow, name: name))
            {
                dataRow[name] = value;
            }
            else
            {
                // A new column takes the type of the first value, so value must not be null here,
                // and later rows must hold compatible values.
                dataRow.Table.Columns.Add(new DataColumn(name, value.GetType()));
                dataRow[name] = value;
            }
        }

        /// <summary>
        /// Converts the DataRow to a dictionary of columns and values
        /// </summary>
        public static Dictionary<string, object> ToDictionary(this DataRow dataRow)
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException(paramName: "dataRow");
            }

            var dictionary = new Dictionary<string, object>();

            // A detached row whose Table is null yields an empty dictionary rather than an error.
            if (dataRow.Table != null)
            {
                foreach (DataColumn column in dataRow.Table.Columns)
                {
                    // Column names are unique within a table, so Add cannot hit a duplicate key.
                    dictionary.Add(key: column.ColumnName, value: dataRow[column.ColumnName]);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Attempts to convert the DataRow to a dictionary of columns and values
        ///     Add those columns which cannot be converted to the exceptionColumns out parameter
        /// </summary>
        /// <returns>Dictionary of columns and values</returns>
        public static Dictionary<string, TValue> ToDictionary<TValue>(this DataRow dataRow, out Dictionary<string, object> exceptionColumns)
        {
            exceptionColumns = new Dictionary<string, object>();
            var dictionary = new Dictionary<string, TValue>();
            if (dataRow != null && dataRow.Table != null)
            {
                foreach (DataColumn column in dataRow.Table.Columns)
                {
                    // A DBNull cell never matches TValue, so it lands in exceptionColumns.
                    if (dataRow[column.ColumnName] is TValue)
                    {
                        dictionary.Add(key: column.ColumnName, value: (TValue)dataRow[column.ColumnName]);
                    }
                    else
                    {
                        exceptionColumns.Add(key: column.ColumnName, value: dataRow[column.ColumnName]);
                    }
                }
            }
            return dictionary;
        }
        
        /// <summary>
        /// Attempts to convert the DataRow to a dictionary of columns and values
        ///     Ignores the exception for those columns which cannot be converted
        /// </summary>
        /// <returns>Dictionary of columns and values</returns>
        public static Dictionary<string, TValue> ToDictionary<TValue>(this DataRow dataRow)
        {
            // The non-matching columns are collected and then discarded.
            Dictionary<string, object> exceptionColumns;
            return dataRow.ToDictionary<TValue>(out exceptionColumns);
        }

        public static T ToObject<T>(this DataRow dataRow) where T : new()
        {
            var type = typeof(T);
            // For value types default(T) is already a usable instance; reference types need a new
            // one via the new() constraint.
            // The instance is boxed once, so the setters below change the copy that is returned.
            object instance = default(T) != null ? default(T) : Activator.CreateInstance<T>();
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                var methodInfo = property.GetSetMethod();

                // Properties with no same-named column keep their default value.
                if (!dataRow.Table.Columns.Contains(property.Name)) continue;
                if (methodInfo != null && methodInfo.IsPublic)
                {
                    // The cell value goes to the setter unconverted, so a DBNull or mismatched
                    // type makes Invoke throw.
                    methodInfo.Invoke(obj: instance, parameters: new[] { dataRow[property.Name] });
                }
            }

            return (T)instance;
        }

        public static void AddRange (this DataRowCollection dataRowCollection, DataRow[] rows)
        {
            // A null array is a no-op; each row must belong to this table and not already be in
            // the collection.
            if (rows == null) return;
            foreach (var dataRow in rows)
            {
                dataRowCollection.Add(dataRow);
            }
        }

        public static List<TValue> ToList<TValue>(this DataRow dataRow)
        {
            // Column names are dropped and non-matching cells are skipped, so positions in the
            // list need not match column positions.
            return dataRow.ItemArray.Where(item => item is TValue).Select(item => (TValue) item).ToList<TValue>();
        }

        /// <summary>  
        /// Parameters are passed from a Parameter Dictionary due to the date sensitive nature of the parameters 
        /// which need to be passed to an object when being loaded
        /// This way each dictionary object can be created once and used repeatedly
        /// when they are passed to the object Load() method.
        /// </summary>
        public static Dictionary<string, TConcreteValue> ToDictionary<TValue, TConcreteValue>(
            this DataRow dataRow,
            Dictionary<string, object> loadParams)
            where TValue : IFlyweight<TConcreteValue>, new()
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException(paramName: "dataRow");
            }

            TValue dictionaryFlyweight = default(TValue);
            var dictionary = new Dictionary<string, TConcreteValue>();
            if (dataRow.Table != null)
            {
                //  The flyweight class is instantiated once using the Load() method and stored so that the object
                //  can be reused in any subsequent row cell encounter rather than reloading an identical flyweight
                //  element
                foreach (DataColumn column in dataRow.Table.Columns)
                {
                    // A null or DBNull cell gets a new TValue loaded with loadParams, and that
                    // object is written back into the cell, so a later call on the same row casts
                    // it instead of loading again.
                    if (dataRow[column.ColumnName] == null || dataRow[column.ColumnName] == DBNull.Value)
                    {
                        dictionaryFlyweight = new TValue();
                        dictionaryFlyweight.Load(paras: loadParams);
                        // Writing back assumes the column can hold a TValue; a column typed other
                        // than object rejects the assignment.
                        dataRow[column.ColumnName] = dictionaryFlyweight;
                        dictionary.Add(key: column.ColumnName, value: dictionaryFlyweight.Value);
                    }
                    else
                    {
                        // A filled cell must already hold a TValue, such as one stored by an
                        // earlier call; any other content makes this cast throw
                        // InvalidCastException.
                        dictionaryFlyweight = (TValue)dataRow[column.ColumnName];
                        dictionary.Add(key: column.ColumnName, value: dictionaryFlyweight.Value);
                    }
                }
            }
            return dictionary;
        }
    }
}
