/*
 * Keeps column filters grouped by data class and turns each group into an SQL condition.
 * AddFilterValues creates a class entry on first use and adds or replaces one column's value list.
 * RemoveFilterValue deletes a column and drops the class once it has no columns left. The getters
 * read the current state, and BuildSQLStatements returns one condition per class, keyed by class
 * name.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Jalbeno.Framework.Logging;

namespace Jalbeno.Framework.Tools
{
	public class ts_DataFilter
	{
		private string _name;
		
		/// <summary>
		/// Holds each data class at most once, because AddFilterValues reuses an existing entry for
		/// the same class instead of appending another.
		/// </summary>
		private List<Filter> _filter;

		public ts_DataFilter(string filterName)
		{
			_name = filterName;
			_filter = new List<Filter>();
		}

		public string Name
		{
			get 
			{
				return _name;
			}
		}

		public int Count
		{
			get
			{
				return _filter.Count;
			}
		}

		public void ClearFilterValues()
		{
			_filter.Clear();
		}

		/// <summary>
		/// Empty arguments return without any change; a null argument throws when its Length is
		/// read.
		/// </summary>
		public void AddFilterValues(string dataClass, string column, string values)
		{
			if(dataClass.Length == 0)
				return;
			if(column.Length == 0)
				return;
			if(values.Length == 0)
				return;
			
			int classIndex = -1;
			int valueIndex = -1;
			for(int i = 0; i < _filter.Count; i++)
			{
				if(_filter[i].DataClass == dataClass)
				{ 
					classIndex = i;
					break;
				}
			}
			Filter aFilter;
			// A new class is appended, so its index is the last one and the shared lookup below
			// finds it.
			if(classIndex == -1)
			{
				aFilter = new Filter();
				aFilter.DataClass = dataClass;
				aFilter.FilterValues = new List<FilterValue>();
				this._filter.Add(aFilter);
				classIndex = this._filter.Count - 1;
			}

			aFilter = this._filter[classIndex];

			for(int i = 0; i < aFilter.FilterValues.Count; i++)
			{
				if(aFilter.FilterValues[i].Column == column)
				{
					valueIndex = i;
					break;
				}						
			}

			// Replaces rather than merges: adding "1,2" and then "3" for the same column leaves
			// only "3".
			FilterValue fValue = new FilterValue();
			fValue.Column = column;
			fValue.Values = values;
			if(valueIndex == -1)
			{
				aFilter.FilterValues.Add(fValue);
			}
			else
			{
				aFilter.FilterValues[valueIndex] = fValue;
            }
            
        }

		public void RemoveFilterValue(string dataClass, string column)
		{
			int classIndex = -1;
			if(dataClass.Length == 0)
			{
                ts_Logging.LogMessage(LogTypes.Warning,
                    "ts_DataFilter", 
                    "RemoveFilterValues", 
                    "Der Filterwert konnte nicht gelöscht werden, da keine Datenklasse übergeben wurde");

				return;
			}
			if(column.Length == 0)
			{
                ts_Logging.LogMessage(LogTypes.Warning, 
                    "ts_DataFilter", "RemoveFilterValues", 
                    "Der Filterwert konnte nicht gelöscht werden, da keine Spalte übergeben wurde");

				return;
			}

			for(int i = 0; i < _filter.Count; i++)
			{
				if(_filter[i].DataClass == dataClass)
				{ 
					classIndex = i;
					break;
				}
			}

			if(classIndex > -1)
			{
				Filter aFilter = _filter[classIndex];
				for(int j = 0; j < aFilter.FilterValues.Count; j++)
				{
					if(aFilter.FilterValues[j].Column == column)
					{
						aFilter.FilterValues.Remove(aFilter.FilterValues[j]);
						break;
					}
				}
                
                // Dropping an emptied class keeps BuildSQLStatements from producing a bare "()"
                // for it.
                if(aFilter.FilterValues.Count == 0)
                {
                    _filter.Remove(aFilter);
                }
			}
		}

		public string GetColumnValues(string dataClass, string column)
		{
			// Returns an empty string, not null, when the class or the column is unknown.
			string result = "";
			foreach(Filter f in _filter)
			{
				if(f.DataClass == dataClass)
				{
					foreach(FilterValue fValue in f.FilterValues)
					{
						if(fValue.Column == column)
						{
							result = fValue.Values;
							break;
						}
					}
					break;
				}
			}

			return result;
		}

		public string[] GetDataClasses()
		{
			// Returns null rather than an empty array when no filters are set.
			string[] result = null;
			if(_filter.Count > 0)
			{
				result = new String[_filter.Count];
				for(int i = 0; i < _filter.Count; i++)
				{
					result[i] = _filter[i].DataClass;
				}
			}
			return result;
		}

		public FilterValue[] GetFilterValues(string dataClass)
		{
			// Returns null when the class is unknown.
			FilterValue[] result = null;
			foreach(Filter f in _filter)
			{
				if(f.DataClass == dataClass)
				{
					result = new FilterValue[f.FilterValues.Count];
					for(int i = 0; i < f.FilterValues.Count; i++)
					{
						result[i] = f.FilterValues[i];
					}
					break;
				}
			}

			return result;
		}

        /// <summary>
        /// For example, class Orders with Status "1,2" and Type "'A'" yields "((Status IN (1,2))
        /// AND (Type IN ('A')))".
        /// </summary>
        public Hashtable BuildSQLStatements()
        {
            Hashtable ht = new Hashtable();
            foreach(Filter f in _filter)
            {
                StringBuilder sql = new StringBuilder();
                sql.Append('(');
                foreach(FilterValue fValue in f.FilterValues)
                {
                    sql.Append('(');
                    sql.Append(fValue.Column);
                    sql.Append(" IN (");
                    sql.Append(fValue.Values);
                    sql.Append(")) AND ");
                }
                // A length above 1 means at least one column was written, so this trims the
                // trailing " AND " (five characters).
                if(sql.Length > 1)
                  sql.Remove(sql.Length - 5, 5);
                sql.Append(')');
                // Hashtable.Add throws on a duplicate key, which cannot occur here because class
                // names in the list are unique.
                ht.Add(f.DataClass, sql.ToString());
            }
            
            return ht;
        }


	}
}
