/*
 * A user control that holds one grid docked to fill it, which callers reach through the get-only
 * Data property.
 */
using System.Windows.Forms;

namespace libRaport.ChangeCode
{
    public partial class ChangeCodePreviewData : UserControl
    {
        private DataGridView data;
        public DataGridView Data
        {
            get { return data; }

        }
        public ChangeCodePreviewData()
        {
            InitializeComponent();
            Controls.Add(data);
        }
    }
}
