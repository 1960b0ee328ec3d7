/*
 * Loads one named table from an Access database file into the destination DataSet through
 * AccessParser. The Jet OLE DB connection string joins |DataDirectory| with the SourceObject file
 * name.
 */
using System;
using System.Data;

namespace libCore.DataSources
{
    public class Access2Dataset:DataConvert
    {
        private string currentProcessTable = "";
        AccessParser acP = new AccessParser();

        public new DataSet DestinationObject {get{return (DataSet)(base.DestinationObject);} set{ base.DestinationObject=value;}}
        public new string SourceObject {get{return (string)(base.SourceObject);} set{ base.SourceObject=value;}}


        public void GetDataAboutTable(string tableName)
        {
            this.currentProcessTable = tableName;

            ConvertData();

            // The name is cleared only when ConvertData returns without throwing.
            this.currentProcessTable = "";
        }
        public override void ConvertData()
        {
            base.ConvertData();

            // A table name is needed, and only GetDataAboutTable sets one, so a direct call
            // throws.
            if(string.IsNullOrEmpty(currentProcessTable))throw new Exception("current process table is null");
            
           
            this.acP.TargetDataSet = DestinationObject;
            acP.CreateConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\" + SourceObject);
            if(acP.Connection == null)throw new Exception(" connection to database is null ");
            this.acP.CreateDataTable(currentProcessTable);
        }
    }
}
