using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace UniversalMod
{
    /// <summary>
    /// Shows the rows of sqlAdapterQuery from the program database in a grid. With updateDT the
    /// grid is editable and Save writes the changes back; the column at dtForUpdateId identifies
    /// each row, and the database's key on it is what the save goes by.
    /// </summary>
    public class DataGridSQL : Form
    {
        public string sqlAdapterQuery;
        public bool updateDT;
        public int dtForUpdateId;

        private DataGridView grid;
        private Button saveButton;
        private SqlCeConnection connSdf = new SqlCeConnection("Data Source=UniversalMod.sdf; ssce:Max Buffer Size = 262140");
        private SqlCeDataAdapter da = new SqlCeDataAdapter();
        private DataTable dt = new DataTable();

        public DataGridSQL()
        {
            grid = new DataGridView();
            saveButton = new Button();
            SuspendLayout();
            grid.Dock = DockStyle.Fill;
            saveButton.Dock = DockStyle.Bottom;
            saveButton.Text = "Zapisz zmiany";
            saveButton.Click += new EventHandler(saveButton_Click);
            ClientSize = new Size(900, 500);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Baza danych";
            Controls.Add(grid);
            Controls.Add(saveButton);
            Load += new EventHandler(DataGridSQL_Load);
            ResumeLayout(false);
        }

        private void DataGridSQL_Load(object sender, EventArgs e)
        {
            da.SelectCommand = new SqlCeCommand(sqlAdapterQuery, connSdf);
            da.Fill(dt);
            grid.DataSource = dt;
            // Set after binding: Mono's grid fails to bind a table with this set beforehand.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.ReadOnly = !updateDT;
            grid.AllowUserToAddRows = updateDT;
            grid.AllowUserToDeleteRows = updateDT;
            saveButton.Visible = updateDT;
            // Mono's grid moves on to a fresh new row when an edit in its new row ends, and fails
            // unless that row has been committed first.
            grid.CellEndEdit += delegate (object s, DataGridViewCellEventArgs a) { if (a.RowIndex == grid.NewRowIndex) BindingContext[dt].EndCurrentEdit(); };
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da);
            da.InsertCommand = cb.GetInsertCommand();
            da.UpdateCommand = cb.GetUpdateCommand();
            da.Update(dt);
            MessageBox.Show("Zmiany zostały wprowadzone do bazy");
        }
    }
}
