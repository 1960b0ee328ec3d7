/*
 * A user control that pairs a toolbar with a tree view and reduces every toolbar action to one
 * event carrying a DataOrganiztationEventType value. Each button, the search box and the view-type
 * combo box raises ToolStripMessage with its own value, and subscribers then read Tree, SearchText
 * or ViewType to act on it. The constructor fills the combo box from the DataOrganizationViewType
 * names, which ViewType relies on when it parses the selected text back into the enum.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using libCore;
using libCore.Forms.TreeViewEx;

namespace libRaport.DataOrganization
{
    public partial class DataOrganizationData : UserControl
    {


        /// <summary>
        /// Backing delegate for ToolStripMessage. It stays null until someone subscribes, so each
        /// handler checks it before invoking.
        /// </summary>
        private DataOrganiztaionEventHandler _toolStripeMessage = null;
        public event DataOrganiztaionEventHandler ToolStripMessage
        {
            add { _toolStripeMessage += value; }
            remove { _toolStripeMessage -= value; }
        }



        public TreeViewExtend Tree
        {
            get { return dataViewTree; }
        }

        public DataOrganizationViewType ViewType
        {
            get 
            {
                // A blank item text falls back to Simple. Any other text is parsed as an exact
                // enum name, which matches because the items come from Enum.GetNames.
                if(viewTypeStripComboBox.SelectedItem.ToString().Trim().Length==0)
                    return DataOrganizationViewType.Simple;
     
                return (DataOrganizationViewType)Enum.Parse(typeof(DataOrganizationViewType),viewTypeStripComboBox.SelectedItem.ToString());
            }
            set 
            {
                //wybieranie domyslnej wartosci z listy
                int item = 0;

                // Scans every item, and the last match wins. For example, a value whose name sits
                // at index 2 selects item 2, while a name not in the list leaves item at 0.
                for (int i = 0; i < viewTypeStripComboBox.Items.Count; i++)
                {
                    if (viewTypeStripComboBox.Items[i].ToString() == value.ToString())
                        item = i;
                        
                }

                // If the index changes, SelectedIndexChanged fires here, so subscribers get
                // ChangeView before Enabled is updated. Only Administrator leaves the combo box
                // editable.
                viewTypeStripComboBox.SelectedItem = viewTypeStripComboBox.Items[item];
               //blokowanie edycji widoku
                if (value == DataOrganizationViewType.Administrator)
                    viewTypeStripComboBox.Enabled = true;
                else
                    viewTypeStripComboBox.Enabled = false;
            }
        }

       /// <summary>
       /// Gives callers the combo box itself, so they can change its items or state directly.
       /// </summary>
       public ToolStripComboBox ViewTypeContiner
       {
           get{return viewTypeStripComboBox;}
       }


       public string SearchText
       {
           get { return searchStripTextBox.Text; }
       }




        public DataOrganizationData()
        {

            InitializeComponent();
            // Mono sizes a tool-strip text box by its text, so an empty search box would get no width.
            searchStripTextBox.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            viewTypeStripComboBox.Items.AddRange(Enum.GetNames(typeof(DataOrganizationViewType)));

              // This runs while the event field is still null, so no ChangeView message is sent
              // during construction.
              viewTypeStripComboBox.SelectedIndex=0;
        }

        private void OnPrintStripBtn(object sender, EventArgs e)
        {
            if(_toolStripeMessage!=null)
                _toolStripeMessage(DataOrganiztationEventType.Print);
        }

        /// <summary>
        /// Fires on every text change, so subscribers should read SearchText for the current query.
        /// </summary>
        private void searchStripTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.Search);
        }

        private void expandAllStripBtn_Click(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.ExpandAll);
        }

        private void collapseAllStipBtn_Click(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.CollapseAll);
        }

        private void filterStripButton_Click_1(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.Filter);
        }
        private void settingsStripButton_Click(object sender, EventArgs e)
        {
         
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.Settings);
        }

        private void importGroupsStripButton_Click(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.ImportGroup);
        }

        /// <summary>
        /// The export button reports SaveGroup, not a separate export value.
        /// </summary>
        private void exportGroupStripButton_Click(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.SaveGroup);
        }

        /// <summary>
        /// Raised both by user picks and by the ViewType setter.
        /// </summary>
        private void viewTypeStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_toolStripeMessage != null)
                _toolStripeMessage(DataOrganiztationEventType.ChangeView);
        }

      



    }
}
