/*
 * Offers a menu item and a status-strip label that let the user review rows waiting in the
 * new-data table and append them to the main database table. Table names come from the
 * EditNewDataRow settings section, and the constructor writes defaults for any that are missing.
 * The status label follows that table through collection and row events, showing an icon and a
 * count while rows are pending. Both the menu and the status click go through RunScript, which
 * runs the dialog and then refreshes the label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using libCore;
using libCore.Interfaces;
using libCore.Attributes;
using libCore.Settings;
using libRaport.ChangeCode.Data;
using libCore.Modules;

namespace libRaport.EditNewData
{
	[ModuleDescription("EditNewDataRow", "Program to edit new data in database")]
	[ModuleVisble(ModuleVisibleType.Private)]
	[Author("Jan Nowak")]
	[CreationDate("2009-01-08")]
	[ModuleType(ModuleTypeEnum.Safe)]
	[ModuleVisibleComponents(ModuleVisibleComponentsType.Menu|ModuleVisibleComponentsType.StatusStrip)]
	public class EditNewDataRow : IDatabasePlugin
	{
		ToolStripMenuItem menu = new ToolStripMenuItem("Edytuj dane nowych wpisów");
		ModuleMenager _mm=null;
		/// <summary>
		/// Cached after the first successful load. If loading fails it stays null and is tried
		/// again on the next run.
		/// </summary>
		Task _currentTask;
		
		string _label = "Edycja nowych wpisów";
		
		string _usedNewTableName ="dtNewData";
		string _usedPlanitDane = "planit/DANE";
		
		ToolStripStatusLabel _statusItem = new ToolStripStatusLabel("");

		EditNewDataTranslation endt = new EditNewDataTranslation();
		public EditNewDataRow()
		{
			endt.EndChangeTranslation+=OnEndChangeTranslation;
			ProgramSettings.Translation["EditNewData"] = endt;
			
			menu.Click+=OnMenuMouseClick;
			
			// Defaults are written only when a setting is absent, so configured names are kept.
			if(ProgramSettings.Data["EditNewDataRow"]["UsedTable"] == null)
			{
				ProgramSettings.Data["EditNewDataRow"]["UsedTable"] = _usedNewTableName;
			}
			
			if(ProgramSettings.Data["EditNewDataRow"]["PlanitDane"] == null)
			{
				ProgramSettings.Data["EditNewDataRow"]["PlanitDane"] = _usedPlanitDane;
			}
			
			_statusItem.Click+=OnStatusItemClick;
		}
		
		void OnEndChangeTranslation(object sender, EventArgs e)
		{
			menu.Text = endt.END_LABEL;
		}
		
		void OnStatusItemClick(object sender, EventArgs e)
		{
			RunScript();
		}
		
		void RunScript()
		{
			if(_mm==null)
			{
				MessageBox.Show(endt.END_MAIN_DB_IS_NULL);
				
				return;
			}
			
			this.RunPlugin(_mm.ProgramDataSet);
			
			// Refreshes the label by hand. OnRowChanged reads the table directly and ignores its
			// arguments, so null values are enough.
			OnRowChanged(null, new DataRowChangeEventArgs(null, DataRowAction.Nothing));
		}
		
		void OnMenuMouseClick(object sender, System.EventArgs e)
		{
			RunScript();
		}
		
		public void RunPlugin(DataSet ds)
		{
			this.RunPlugin(ds, false);
		}
		
		/// <summary>
		/// Each missing table shows its own message and stops. An empty new-data table returns
		/// without opening the dialog.
		/// </summary>
		public void RunPlugin(DataSet ds, bool forceRun)
		{
			if(_currentTask==null)
			{
				_currentTask = Task.LoadTaskFromFile(ProgramSettings.Data.GetFileName(ProgramSettings.Data["General"]["DefaultTaskFile"].ToString()), 
				                                     ProgramSettings.Data["General"]["DefaultTask"].ToString()
				                                    )
					;
			}
			
			if(_currentTask==null)
			{
				return;
			}
			
			if(ds.Tables[ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString()]==null)
			{
				MessageBox.Show(endt.END_NO_NEW_ROW_TABLE);
				
				return;
			}
			
			if(ds.Tables[ProgramSettings.Data["EditNewDataRow"]["PlanitDane"].ToString()]==null)
			{
				MessageBox.Show(endt.END_NO_XML_DATA_TABLE);
				
				return;
			}
			
			if(ds.Tables[ProgramSettings.Data["General"]["MainDatabaseName"].ToString()]==null)
			{
				MessageBox.Show(endt.END_NO_ACCESS_DATA_TABLE);
				
				return;
			}
			
			int count = ds.Tables[ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString()].Rows.Count;
			
			if(count==0)
			{
				return;
			}
			
			// The dialog gets the task's MaskColumns and the imported table, with the new rows and
			// the main table bound to its two grids.
			NewData ND = new NewData(_currentTask.MaskColumns, ds.Tables[ProgramSettings.Data["EditNewDataRow"]["PlanitDane"].ToString()]);
			
			ND.Data.DataSource = ds.Tables[
				ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString()
			                                              ];
			ND.CurrentDatabase.DataSource = ds.Tables[
				ProgramSettings.Data["General"]["MainDatabaseName"].ToString()
			                                                         ];
			
			ND.ShowDialog();
			
			// Only a confirmed dialog changes data. Rows are added by column position, so both
			// tables need matching column order. With 3 pending rows, the main table gains 3 rows
			// and the new-data table ends with 0.
			if(ND.AddNewData==true)
			{
				DataTable dt = (DataTable)ND.Data.DataSource;
				
				foreach(DataRow row in dt.Rows)
				{
					ds.Tables[
						ProgramSettings.Data["General"]["MainDatabaseName"].ToString()
					                         ].Rows.Add((object[])row.ItemArray.Clone());
				}
				
				ds.Tables[
					ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString()
				                         ].Clear();
			}
			
			ND.Dispose();
		}

		public ToolStripItem StatusStrip
		{
			get
			{
				return _statusItem;
			}
		}

		public string Version
		{
			get
			{
				return "1.0.0.1";
			}
		}

		public string ModuleLabel
		{
			get
			{
				return _label;
			}
		}

		public bool NeedLicense
		{
			get
			{
				return false;
			}
		}

		public Control Control
		{
			get
			{
				return null;
			}
		}

		public Control ControlView
		{
			get
			{
				return null;
			}
		}

		public ToolStripMenuItem Menu
		{
			get
			{
				return menu;
			}
		}
		
		public void SetParentModuleMenager(ModuleMenager mm)
		{
			_mm = mm;
			
			_mm.ProgramDataSet.Tables.CollectionChanged+=this.OnCollectionChanged;
		}
		
		/// <summary>
		/// Reacts only to the table named by the UsedTable setting: it hooks that table's row
		/// events and refreshes the label.
		/// </summary>
		private void OnCollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			DataTable dt = (DataTable)e.Element;
			
			if(dt.TableName != ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString())
			{
				return;
			}
			
			dt.RowChanged+=this.OnRowChanged;
			dt.RowDeleted+=this.OnRowChanged;
			
			OnRowChanged(null, new DataRowChangeEventArgs(null, DataRowAction.Nothing));
		}
		
		void OnRowChanged(object sender, DataRowChangeEventArgs e)
		{
			if(_mm==null)
			{
				return;
			}
			
			if(_mm.ProgramDataSet.Tables[ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString()]==null)
			{
				return;
			}
			
			DataTable dt = _mm.ProgramDataSet.Tables[
				ProgramSettings.Data["EditNewDataRow"]["UsedTable"].ToString()
				                                    ];
			
			// With 4 waiting rows the icon is set and END_FIND_NEW_DATA is formatted with 4. At 0
			// rows only the icon is cleared, and the tooltip keeps its last text.
			if(dt.Rows.Count > 0)
			{
				_statusItem.Image = Properties.Resources.exclamation;
				_statusItem.ToolTipText = string.Format(endt.END_FIND_NEW_DATA, dt.Rows.Count);
			}
			else
			{
				_statusItem.Image = null;
			}
		}
	}
}
