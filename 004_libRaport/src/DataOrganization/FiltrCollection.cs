/*
 * Filters a copy of a DataTable by the rules held in the list, then can narrow it to rows tied to
 * new codes. ApplyFilter runs the rules in list order, and each Equal or NotEqual rule rebuilds
 * the table from the rows that pass it, so the rules combine as AND. Smallar and Bigger have no
 * case in the switch and leave the rows unchanged. All values are compared as strings through
 * ToString.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace libRaport.DataOrganization
{
    /// <summary>
    /// Możliwe operacje na danych
    /// </summary>
    public enum FiltrOperation
    {
        Smallar,
        Equal,
        Bigger,
        NotEqual
    }

    public class FiltrCollection : List<SingleFiltrOperation>
    {
        bool showOnlyNew = false;
        public bool ShowOnlyNew
        {
            get { return showOnlyNew; }
            set { showOnlyNew = value; }
        }

        public DataTable ApplyFilter(DataTable source, DataTable tableWithNewCodes,ChangeCode.Data.Task task,string tableName)
        {
            // Work on a copy so the caller's source table keeps its rows.
            DataTable t = source.Copy();
            t.TableName = tableName;

            IEnumerable<DataRow> filterData, notFilterData;
            foreach (SingleFiltrOperation op in this)
            {
                switch (op.Operation)
                {
                    case FiltrOperation.Equal:
                        {
                            filterData = from i in t.Rows.Cast<DataRow>()
                                         where i[op.ColumnName].ToString() == op.ColumnValue
                                         select i;
                            // AssignRowToData replaces t with a new table, so the next rule sees
                            // only the rows kept here.
                            AssignRowToData(ref t, filterData);
                        } break;
                    case FiltrOperation.NotEqual:
                        {
                            notFilterData = from i in t.Rows.Cast<DataRow>()
                                            where i[op.ColumnName].ToString() != op.ColumnValue
                                            select i;
                            AssignRowToData(ref t, notFilterData);
                        } break;
                }
            }

            if (ShowOnlyNew)
            {
                DataTable t1 = t.Clone();
                foreach (DataRow row in tableWithNewCodes.Rows)
                {
                   // Example: a row whose RelationFrom value is "A1" keeps every filtered row
                   // whose RelationTo value is "A1".
                   string code=row[task.RelationFrom].ToString();

                   IEnumerable<DataRow> d = from i in t.Rows.Cast<DataRow>()
                                            where i[task.RelationTo].ToString()==code
                                            select i;

                   // Matches are appended once per row of tableWithNewCodes, so a code that
                   // appears twice there adds its matches twice, in that table's order.
                   AddRowToData(ref t1, d);

                      
                }

                t = t1;
                    
            }

            return t;
        }

        private void AddRowToData(ref DataTable temp, IEnumerable<DataRow> obj)
        {

            foreach (DataRow row in obj.ToArray())
            {
                // Values are copied through ItemArray because a DataRow can belong to only one
                // table.
                temp.Rows.Add(row.ItemArray);
            }
        }

        private void AssignRowToData(ref DataTable temp, IEnumerable<DataRow> obj)
        {
            // Clone copies the schema only, giving an empty table with the same columns.
            DataTable tempFilterData = temp.Clone();

            // ToArray runs the query fully before the old table is cleared below.
            foreach (DataRow row in obj.ToArray())
            {
                tempFilterData.Rows.Add(row.ItemArray);
            }

            // The new table already holds copies of the kept values, so clearing the old rows does
            // not change it.
            temp.Rows.Clear();
            temp = tempFilterData;
        }


    }
}
