/*
 * Modal dialog with three stacked grids. Data and CurrentDatabase get no DataSource here and are
 * exposed for binding, while the imported-rows grid is filled from the table passed to the
 * constructor. Selecting a row in Data refilters the other two grids through FilteredView, using
 * the column names held in the MaskPseudoCode. The add button sets AddNewData and closes with OK;
 * Cancel closes and leaves AddNewData false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using libRaport.ChangeCode.Data;

namespace libRaport.EditNewData
{
    /// <summary>
    /// Dialog for the rows that are new to the main table: they are edited in Data, the main
    /// table is shown in CurrentDatabase, and for the selected new row the imported rows with the
    /// same pseudo code and the main-table rows of the same type are shown.
    /// </summary>
    public class NewData : Form
    {
        private MaskPseudoCode _mask;
        private DataTable _importedData;
        private DataGridView data = new DataGridView();
        private DataGridView currentDatabase = new DataGridView();
        private DataGridView importedRows = new DataGridView();
        private Button addButton = new Button();
        private Button cancelButton = new Button();

        private bool addNewData = false;
        public bool AddNewData
        {
            get { return addNewData; }
        }

        public DataGridView Data
        {
            get { return data; }
        }

        public DataGridView CurrentDatabase
        {
            get { return currentDatabase; }
        }

        public NewData(MaskPseudoCode mask, DataTable importedData)
        {
            _mask = mask;
            _importedData = importedData;
            Text = "Nowe wpisy";
            ClientSize = new System.Drawing.Size(760, 560);
            StartPosition = FormStartPosition.CenterParent;

            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = 7;
            string[] captions = { "Nowe wpisy", "Dane z pliku XML", "Dane w aktualnej bazie danych" };
            DataGridView[] grids = { data, importedRows, currentDatabase };
            // Rows alternate between caption and grid, so grid i sits in layout row 2i+1 and the
            // button panel takes row 6. Each grid row gets 33 percent of the height.
            for (int i = 0; i < grids.Length; i++)
            {
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 33));
                layout.Controls.Add(new Label() { Text = captions[i], AutoSize = true }, 0, i * 2);
                grids[i].Dock = DockStyle.Fill;
                grids[i].AllowUserToAddRows = false;
                layout.Controls.Add(grids[i], 0, i * 2 + 1);
            }
            // Only Data is editable; the other two grids only show rows.
            importedRows.ReadOnly = true;
            currentDatabase.ReadOnly = true;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            // Right-to-left flow puts Cancel, added first, at the right edge, with the add button
            // to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Dock = DockStyle.Fill;
            cancelButton.Text = "Anuluj";
            cancelButton.DialogResult = DialogResult.Cancel;
            addButton.Text = "Dodaj do bazy";
            addButton.AutoSize = true;
            addButton.Click += new EventHandler(OnAddClick);
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(addButton);
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(buttons, 0, 6);
            Controls.Add(layout);
            AcceptButton = addButton;
            CancelButton = cancelButton;

            data.SelectionChanged += new EventHandler(OnNewRowSelected);
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            // Commits any cell still in edit mode, so a value typed just before the click reaches
            // the bound data.
            data.EndEdit();
            addNewData = true;
            // Setting DialogResult on a modal form closes it, so ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shows the imported rows holding the selected row's pseudo code and narrows the main
        /// table to rows of its type; a column missing from a table leaves that grid unfiltered.
        /// </summary>
        private void OnNewRowSelected(object sender, EventArgs e)
        {
            // Filtering happens only when Data is bound to a DataTable or DataView; otherwise
            // DataBoundItem is not a DataRowView and the method returns.
            DataRowView row = data.CurrentRow == null ? null : data.CurrentRow.DataBoundItem as DataRowView;
            if (row == null) return;
            string code = _mask.MaskColumnName;
            if (_importedData != null && row.Row.Table.Columns.Contains(code) && _importedData.Columns.Contains(code))
            {
                // Replaces the imported grid's source with a view of only those rows whose
                // pseudo-code column equals the selected row's value.
                importedRows.DataSource = FilteredView(_importedData, code, row[code]);
            }
            string type = _mask.MaskTypeReferance;
            object source = currentDatabase.DataSource;
            // After the first selection the grid holds a DataView, so its underlying table is
            // taken instead. Each selection therefore filters the whole table again rather than
            // narrowing the previous view: choosing type A and then type B shows every B row.
            DataTable current = source is DataView ? ((DataView)source).Table : source as DataTable;
            if (current != null && row.Row.Table.Columns.Contains(type) && current.Columns.Contains(type))
            {
                currentDatabase.DataSource = FilteredView(current, type, row[type]);
            }
        }

        private static DataView FilteredView(DataTable table, string column, object value)
        {
            DataView view = new DataView(table);
            // Both sides are compared as text. A ']' in the column name is escaped for the
            // bracketed name, and a quote in the value is doubled, so a'b becomes 'a''b'. The
            // returned view is new each time and leaves the table itself unfiltered.
            view.RowFilter = string.Format("Convert([{0}], 'System.String') = '{1}'", column.Replace("]", "\\]"), value.ToString().Replace("'", "''"));
            return view;
        }
    }
}
