/*
 * Event handlers for the main form's menus and buttons. Settings items open modal dialogs. The
 * show/hide items set a display flag and rebuild the view through przeladujUI. The accessories
 * item opens a non-modal grid over the accessory table. The save button writes the form's shared
 * table dt back through the adapter da. The form's Dispose override also lives here.
 */
using System;
using System.Windows.Forms;

namespace UniversalMod
{
    public partial class FormaGlowna : Form
    {
        private void FormaGlowna_Leave(object sender, EventArgs e)
        {
        }

        private void mnożnikiToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DatabaseSettings settingsForm = new DatabaseSettings();
            settingsForm.ShowDialog();
        }

        private void licencjeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            UniversalMod.Settings.SettingsForm settingsForm = new UniversalMod.Settings.SettingsForm();
            settingsForm.ShowDialog();
            // ShowDialog blocks until the dialog closes, so the license check sees whatever the
            // settings form changed.
            CheckLicense();
        }

        private void pokażINNEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showOtherAccessory = true;
            przeladujUI();
        }

        private void pokażInneTypyFrontówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAllDoorWithReplacements = true;
            przeladujUI();
        }

        private void ukryjINNEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showOtherAccessory = false;
            przeladujUI();
        }

        private void ukryjInneTypyFrontówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAllDoorWithReplacements = false;
            przeladujUI();
        }

        private void DBAccesoriesItem_Click(object sender, EventArgs e)
        {
            // The active form stops staying above other windows, so the grid opened below can come
            // in front of it.
            Form.ActiveForm.TopMost = false;
            // Leaves out the '_FRONT' row and sorts by IMPORTANCE descending, then by ART_NO.
            string sqlQuery = "Select * from [tb_Accessory_PEKA]  WHERE ART_NO <> '_FRONT' ORDER BY IMPORTANCE DESC, ART_NO";
            DataGridSQL view = new DataGridSQL()
            {
                sqlAdapterQuery = sqlQuery,
                updateDT = true,
                dtForUpdateId = 0
            };
            view.Show();
        }

        private void btnSaveDB_Click(object sender, EventArgs e)
        {
            // The builder creates insert and update statements from the adapter's select command.
            // They are set before Update, which then writes the added and changed rows of dt.
            System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(da);
            da.InsertCommand = cb.GetInsertCommand();
            da.UpdateCommand = cb.GetUpdateCommand();
            da.Update(dt);
            MessageBox.Show("Zmiany zostały wprowadzone do bazy");
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not when called from
            // a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
