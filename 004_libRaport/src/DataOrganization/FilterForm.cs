/*
 * Modal dialog that builds a filter list for a DataTable. The column box lists the table's
 * columns, and choosing one fills the value box with that column's distinct values. Add appends a
 * SingleFiltrOperation built from the three boxes. After every change the list box is rebuilt from
 * the collection, so its indices match the collection's. The edited list is read back through
 * Filters; OK and Cancel close the dialog through their DialogResult values.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace libRaport.DataOrganization
{
    /// <summary>
    /// Dialog editing the filter list of the data organisation; works on a copy of the list, so
    /// Cancel leaves the caller's filters as they were.
    /// </summary>
    public class FilterForm : Form
    {
        private DataTable _table;
        private FiltrCollection _filters = new FiltrCollection();
        private ComboBox columnCombo = new ComboBox();
        private ComboBox operationCombo = new ComboBox();
        private ComboBox valueCombo = new ComboBox();
        private Button addButton = new Button();
        private ListBox filtersList = new ListBox();
        private Button removeButton = new Button();
        private CheckBox onlyNewCheck = new CheckBox();
        private Button okButton = new Button();
        private Button cancelButton = new Button();

        public FiltrCollection Filters
        {
            get { return _filters; }
            // The fresh copy is made before the check box is touched, because setting Checked
            // fires CheckedChanged, which writes ShowOnlyNew into _filters. The copy, not the
            // caller's list, therefore receives it.
            set
            {
                _filters = new FiltrCollection();
                _filters.AddRange(value);
                _filters.ShowOnlyNew = value.ShowOnlyNew;
                onlyNewCheck.Checked = value.ShowOnlyNew;
                RefreshList();
            }
        }

        public FilterForm(DataTable table)
        {
            _table = table;
            Text = "Filtry";
            ClientSize = new System.Drawing.Size(460, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            columnCombo.SetBounds(8, 8, 140, 21);
            columnCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            columnCombo.Items.AddRange(table.Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName).ToArray());
            columnCombo.SelectedIndexChanged += new EventHandler(OnColumnChanged);
            operationCombo.SetBounds(154, 8, 90, 21);
            operationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            operationCombo.Items.AddRange(Enum.GetNames(typeof(FiltrOperation)));
            // Equal is preselected, and the user cannot clear a DropDownList, so OnAddClick always
            // has an operation name to parse.
            operationCombo.SelectedItem = FiltrOperation.Equal.ToString();
            // valueCombo keeps the editable DropDown style, so a value not found in the table can
            // be typed; OnAddClick reads its Text.
            valueCombo.SetBounds(250, 8, 120, 21);
            addButton.SetBounds(376, 7, 76, 23);
            addButton.Text = "Dodaj";
            addButton.Click += new EventHandler(OnAddClick);
            filtersList.SetBounds(8, 38, 362, 150);
            removeButton.SetBounds(376, 38, 76, 23);
            removeButton.Text = "Usuń";
            removeButton.Click += new EventHandler(OnRemoveClick);
            onlyNewCheck.SetBounds(8, 196, 250, 21);
            onlyNewCheck.Text = "Tylko nowe wpisy";
            // The handler reads _filters when it runs, so it always updates whichever collection
            // the Filters setter last installed.
            onlyNewCheck.CheckedChanged += delegate { _filters.ShowOnlyNew = onlyNewCheck.Checked; };
            okButton.SetBounds(296, 228, 76, 23);
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            cancelButton.SetBounds(376, 228, 76, 23);
            cancelButton.Text = "Anuluj";
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { columnCombo, operationCombo, valueCombo, addButton, filtersList, removeButton, onlyNewCheck, okButton, cancelButton });
        }

        /// <summary>
        /// Offers the distinct values of the chosen column.
        /// </summary>
        private void OnColumnChanged(object sender, EventArgs e)
        {
            valueCombo.Items.Clear();
            string col = (string)columnCombo.SelectedItem;
            // Values are offered as text, so each cell goes through ToString and DBNull becomes an
            // empty string. A column holding 1, 1 and 2 offers "1" and "2".
            valueCombo.Items.AddRange(_table.Rows.Cast<DataRow>().Select(r => r[col].ToString()).Distinct().Select(v => (object)v).ToArray());
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            // With no column chosen nothing is added. Otherwise the value may be empty, and the
            // same filter can be added twice.
            if (columnCombo.SelectedItem == null) return;
            _filters.Add(new SingleFiltrOperation()
            {
                ColumnName = (string)columnCombo.SelectedItem,
                Operation = (FiltrOperation)Enum.Parse(typeof(FiltrOperation), (string)operationCombo.SelectedItem),
                ColumnValue = valueCombo.Text
            });
            RefreshList();
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (filtersList.SelectedIndex < 0) return;
            // The list index is a valid collection index because RefreshList adds the filters in
            // collection order.
            _filters.RemoveAt(filtersList.SelectedIndex);
            RefreshList();
        }

        private void RefreshList()
        {
            filtersList.Items.Clear();
            // The ListBox shows each filter through SingleFiltrOperation.ToString.
            filtersList.Items.AddRange(_filters.Cast<object>().ToArray());
        }
    }
}
