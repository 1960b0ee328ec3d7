/*
 * Manages licences in a fixed dialog: keys typed in are passed to LicenseMenager.Current, and its
 * licences are listed, coloured by how soon they expire and grouped by a chosen column. One row is
 * added for every label whose flag bits a licence carries, and each row keeps its licence's
 * position in the list so the context menu can delete the right licences. A BackgroundWorker
 * fetches an XML list of licences from a web page and adds them as extra rows, marshalling UI
 * changes through Invoke. Checked rows can be turned into a mailto order that includes the dongle
 * serial number read from a native library.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UniversalMod.license;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using UniversalMod.Http;
using LicAuth10;

namespace UniversalMod.Settings
{
	public partial class SettingsForm : Form
	{
		/// <summary>
		/// Native export, matched by exact name with no A/W suffix search; its integer result is
		/// appended to the order mail body.
		/// </summary>
		[DllImport("SECURITY.DLL", EntryPoint = "utDLLGetDongleSerialNumber", ExactSpelling = true)]
		public static extern int utDLLGetDongleSerialNumber();

		protected Thread worker = null;
		/// <summary>
		/// Runs CheckOnlineLicense off the UI thread, so every control change made from there must
		/// go through Invoke.
		/// </summary>
		private BackgroundWorker bw = new BackgroundWorker();

		/// <summary>
		/// Parameterless delegate used to wrap UI calls handed to Control.Invoke.
		/// </summary>
		protected delegate void CrossThread();

		public SettingsForm()
		{
			InitializeComponent();

			bw.WorkerSupportsCancellation = true;
			// Cancellation is enabled so a second click on the check link can call CancelAsync.
			bw.DoWork += new DoWorkEventHandler(this.OnUpdareOnlineDataWork);

			this.licenseView.ItemChecked += new ItemCheckedEventHandler(this.OnItemChecked);
        }

		private void OnItemChecked(Object sender, ItemCheckedEventArgs e)
		{
			// The order link and its arrow are usable only while at least one row is checked.
			this.licenseOrder.Enabled = this.licenseView.CheckedItems.Count > 0;
			this.arrowPictureBox.Enabled = this.licenseView.CheckedItems.Count > 0;
        }


        private void button1_Click(object sender, EventArgs e)
		{
			this.Close();
		}


        /// <summary>
        /// Returns the entry for id from SettingsProgram.Trans, falling back to def when no table
        /// is loaded or the entry equals "ERROR".
        /// </summary>
        private String GetTranslation( string def, int id)
        {
            if (SettingsProgram.Trans == null)
			{
				return def;
			}
			else
			{
				if (SettingsProgram.Trans[id].Equals("ERROR"))
				{
					return def;
				}
				return SettingsProgram.Trans[id];
			}
        }




		private void button2_Click(object sender, EventArgs e)
		{
			// An empty key is rejected before LicenseMenager is called.
			if (String.IsNullOrEmpty(this.keyValue.Text))
			{
				MessageBox.Show(this.GetTranslation("*Musisz wypełnić pole klucza", 50104));
				return;
			}

			// If AddLicense returns false an error box is shown and the list is left unchanged; on
			// success the whole list is rebuilt.
			if(!LicenseMenager.Current.AddLicense(this.keyValue.Text))
			{
				MessageBox.Show(this.GetTranslation("*Wystapił błąd podczas dodawania licencji. Sprawdź czy poprawnie wprowadziłeś wpis.", 50105), this.GetTranslation("*Błąd podczas dodawania licencji", 50106), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.RefreshLicenseData();

		}

        private void SettingsForm_Load(object sender, EventArgs e)
		{
			this.Text = GetTranslation("*Ustawienia programu", 50117);
        this.licenseTabPage.Text = GetTranslation("*Licencje", 50118);
        this.label1.Text = GetTranslation("*Kod", 50119);
        this.label2.Text = GetTranslation("*Aktualne licencje", 50120);
        this.checkOnlineLicense.Text = GetTranslation("*Sprawdź dostępne licencję", 50121); 
        this.licenseOrder.Text = GetTranslation("*Zamów licencje", 50122);
        this.licLabelColumn.Text = GetTranslation("*Licencje", 50123);
        this.expireDataColumn.Text = GetTranslation("*Data wygaśnięcia", 50124);
        this.groupColumn.Text = GetTranslation("*Grupa", 50125);
        this.keyColumnVal.Text = GetTranslation("*Klucz", 50126);


			// Rows are built only after the column texts are set, so group headers use the
			// translated column names.
			this.RefreshLicenseData();
		}


		/// <summary>
		/// Rebuilds every row from LicenseMenager.Current, then groups by the group column.
		/// </summary>
		protected void RefreshLicenseData()
		{
            this.licenseView.Items.Clear();

            // Counts licences, not rows, so it stays equal to the licence's position in Licenses
            // even when it yields several rows or none; with licences A matching two labels and B
            // matching one, the rows carry 0, 0 and 1.
            UInt32 index = 0;
            ListViewItem lvi;
            LicenseStatus lstatus;
			foreach(LicAuth10.LicenseData ld in LicenseMenager.Current.Licenses)
			{
                foreach (LicenseLabel ll in LicenseMenager.Current.Labels)
                {
                    // A label matches only when all of its bits are set in the slot: with Value 6,
                    // flags 7 gives 7 & 6 = 6 and matches, while flags 4 gives 4 and does not.
                    if ((ld.flags[ll.Slot] & ll.Value) == ll.Value)
                    {
                        lvi = new ListViewItem(ll.Label);
                        lvi.SubItems.Add(ld.IsPermanent ? GetTranslation("*Bezterminowa", 50107) : ld.Expire.ToShortDateString());
                        lvi.SubItems.Add(ll.Group);
                        lvi.SubItems.Add(( (ld.key == 11111) ? GetTranslation("*Wszystkie", 50108) : ld.key.ToString()));
                        // This fifth column is the index OnRemoveLicenseClick parses to find the
                        // licence to delete.
                        lvi.SubItems.Add(index.ToString());

						lstatus = LicenseStatus.OK;
						if(!ld.IsPermanent)
						{
							// Expiring within seven days is a warning: with today as day 1, an
							// expiry on day 5 is yellow, day 10 is OK, and a past date is red
							// because the second check runs later and overrides.
							DateTime alertTime = DateTime.Now.Add(TimeSpan.FromDays(7));

							if((ld.Expire > DateTime.Now) && (ld.Expire < alertTime))
							{
								lstatus = LicenseStatus.WARNING;
							}

							if(ld.Expire < DateTime.Now)
							{
								lstatus = LicenseStatus.ERROR;
							}
						}


						switch (lstatus)
						{
							case LicenseStatus.WARNING:
								lvi.ForeColor = Color.Yellow;
								break;
							case LicenseStatus.ERROR:
								lvi.ForeColor = Color.Red;
								break;

						}
                        this.licenseView.Items.Add(lvi);                     
                    }
                }
				index++;
            }
			this.GroupListByColumn(3);
        }


        /// <summary>
        /// columnID is 1-based, so 3 means Columns[2], the group column; each row goes into the
        /// group whose header is the column text plus ": " plus the cell text, created on first
        /// use.
        /// </summary>
        private void GroupListByColumn(int columnID)
        {
          
          ColumnHeader ch = this.licenseView.Columns[columnID-1];
         
          this.licenseView.Groups.Clear();

          String currentGroup;
          ListViewGroup lvg;
          foreach (ListViewItem lvi in this.licenseView.Items)
          {
            currentGroup = lvi.SubItems[columnID - 1].Text;

            lvg = null;
            foreach (ListViewGroup itemGroup in this.licenseView.Groups)
            {
              if (itemGroup.Header.Equals(ch.Text + ": " +currentGroup))
              {
                lvg = itemGroup;
              }
            }

            if (lvg == null)
            {
              lvg = new ListViewGroup(ch.Text + ": "+ currentGroup);
              this.licenseView.Groups.Add(lvg);
            }
          
            lvg.Items.Add(lvi);
          }
        }

        private void OnClickColumnHeader(object sender, ColumnClickEventArgs e)
        {
          // ColumnClick gives a 0-based index, while GroupListByColumn expects 1-based.
          this.GroupListByColumn(e.Column + 1);
        }

        private void OnRemoveLicenseClick(object sender, EventArgs e)
        {
          
            if(this.licenseView.SelectedItems.Count == 0)
            {
              return;
            }
            
            //przygotowujemy tekst dla wiadomości zapytania się
            String text = this.GetTranslation("*Zostaną usunięte następujące licencję:", 50109) + Environment.NewLine;
      
            //przygotowujemy listę indexów usuwanych licencji
            List<Int32> indexs = new List<Int32>();
            Int32 index = 0;
            String indexText;
            foreach (ListViewItem lvi in this.licenseView.SelectedItems)
            {
              // Rows added from the web have only four columns and no licence index, so they are
              // skipped and cannot be removed here.
              if (lvi.SubItems.Count <= 4) continue;
              indexText = lvi.SubItems[4].Text;
              if(Int32.TryParse(indexText, out index))
              {
                indexs.Add(index);
              }
            }

            //tworzymy tekst zapytania
            foreach (Int32 itemIndex in indexs)
            {
              index = itemIndex;
              foreach (LicenseLabel ll in LicenseMenager.Current.Labels)
              {
                if ((LicenseMenager.Current.Licenses[index].flags[ll.Slot] & ll.Value) == ll.Value)
                {
                  text += ll.Label + Environment.NewLine;
                }
              }
            }

            text += this.GetTranslation("*Czy napewno chcesz je usunąć ?", 50110);
            //jeżeli potwierdzi chęć usunięcia tworzymy listę usuwanych i usuwamy z listy
            if (MessageBox.Show((text), this.GetTranslation("*Uwaga", 50111), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
              // Licence objects are collected before removal so that each index still points at
              // the right entry while the list is unchanged.
              List<LicenseData> rmItems = new List<LicenseData>();
              foreach (Int32 itemIndex in indexs)
              {
                index = itemIndex;
                rmItems.Add(LicenseMenager.Current.Licenses[index]);
              }

              foreach (LicenseData rmItem in rmItems)
              {
                LicenseMenager.Current.Licenses.Remove(rmItem);
              }

              this.RefreshLicenseData();
            }
        }




        protected void ShowIconControl()
		{
			// The wrapper calls the method again through Invoke; on the UI thread InvokeRequired
			// is false and the icon is shown.
			CrossThread temp = delegate()
			{
				this.ShowIconControl();
			};
			if(this.InvokeRequired)
			{
				this.Invoke(temp);
			}
			else
			{
				this.pictureBox1.Visible = true;
			}
        }

		private void HideIcon()
		{
			CrossThread temp = delegate() {
				this.HideIcon();
			};

			if (this.InvokeRequired)
			{
				this.Invoke(temp);
			}
			else
			{
				this.pictureBox1.Visible = false;
			}
        }

        /// <summary>
        /// DoWork handler, so the whole online check runs on the worker thread.
        /// </summary>
        private void OnUpdareOnlineDataWork(object sender, DoWorkEventArgs e)
        {
          this.CheckOnlineLicense();
        }

        protected void CheckOnlineLicense()
        {
			this.ShowIconControl();

			if(!Http.WebConnection.IsAvaible)
			{
				MessageBox.Show(this.GetTranslation("*Brak dostępu do internetu", 50112));
			}
			else
			{
				String licenseXml = Http.WebConnection.GetPage("http://licensing.example/onlineService/testLicenseData.xml");
				XmlDocument doc = new XmlDocument();
				// Without a resolver, no external DTDs or entities are fetched while parsing the
				// downloaded page.
				doc.XmlResolver = null;
				doc.LoadXml(licenseXml);

				XmlNode licenceDataNode = doc.SelectSingleNode("//licenseData");

				if (licenceDataNode != null)
				{
					ListViewItem lvi;
					// Each child of licenseData is read for its licenseLabel, licenseGroup and
					// licenseDescription elements; expiry and key show "N/A" and the description
					// becomes the tooltip.
					foreach (XmlNode ln in licenceDataNode.ChildNodes)
					{
						lvi = new ListViewItem(ln.SelectSingleNode("licenseLabel").InnerText);
						lvi.SubItems.Add("N/A");
						lvi.SubItems.Add(ln.SelectSingleNode("licenseGroup").InnerText);
						lvi.SubItems.Add("N/A");
						lvi.ToolTipText = ln.SelectSingleNode("licenseDescription").InnerText;
						this.AddNewLicense(lvi);

					}
				}

				this.HideIcon();
			}
        }



        /// <summary>
        /// From the worker thread the row is added through Invoke; on the UI thread it is added and
        /// the list is regrouped by the group column.
        /// </summary>
        protected void AddNewLicense(ListViewItem lvi)
        {
          CrossThread temp = delegate() { this.licenseView.Items.Add(lvi); };

          if (this.InvokeRequired)
          {

            this.Invoke(temp);
          }
          else
          {
            this.licenseView.Items.Add(lvi);
            this.GroupListByColumn(3);
          }
          
        }


        private void ClearWebsiteLicense()
        {
          // Re-enters itself on the UI thread and returns, so the removal below runs only there.
          if (this.InvokeRequired)
          {
            CrossThread temp = delegate() { this.ClearWebsiteLicense(); };

              this.Invoke(temp);
              return;
          }

          // Rows whose group text contains "WEB" are collected first and removed afterwards, so
          // Items is not changed while it is enumerated.
          List<ListViewItem> targets = new List<ListViewItem>();
          ListViewItem lvi;

          foreach (ListViewItem item in this.licenseView.Items)
          {
              if (item.SubItems[2].Text.Contains("WEB")) targets.Add(item);
          }

          foreach (ListViewItem item in targets)
          {
              lvi = item;
              this.licenseView.Items.Remove(lvi);
          }
        }

        private void checkOnlineLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			this.ClearWebsiteLicense();
			// CancelAsync only requests cancellation, so if the worker is still busy the next
			// check skips starting a new run.
			if(this.bw.IsBusy)this.bw.CancelAsync();
			if(!this.bw.IsBusy)this.bw.RunWorkerAsync();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			if(this.licenseView.CheckedItems.Count == 0)
			{
				MessageBox.Show(this.GetTranslation("*Musisz zaznaczyć przynajmniej jedną licencję", 50113));
				return;
			}

			// %0A is a percent-encoded line break, as the mailto body below needs.
			String msg = this.GetTranslation("*Proszę o informację dotyczące następujących licencji:%0A%0A", 50114);
			foreach (ListViewItem lvi in this.licenseView.CheckedItems)
			{
				// Each checked row adds its label and group, from columns 0 and 2, on its own
				// line.
				msg += lvi.SubItems[0].Text + this.GetTranslation("* z grupy ", 50115) + lvi.SubItems[2].Text + "%0A";
			}
			msg += this.GetTranslation("*%0ADane kontaktowe:%0AImię i nazwisko:%0ANr telefonu:%0AAdres:", 50116);
			msg += this.GetTranslation("*%0AKlucz: ", 50127) + UniversalMod.Settings.SettingsForm.utDLLGetDongleSerialNumber().ToString();

			String subject = this.GetTranslation("*Zamówienie licencji", 50128);

			String machlink = "mailto:zamowienie@licensing.example?subject=" + subject + "&body=" + msg;
           
			// Starting a mailto URI hands the subject and body to the system's default mail
			// handler.
			Process.Start(machlink);
        }
	}
}
