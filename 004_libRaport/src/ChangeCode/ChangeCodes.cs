/*
 * Lets the user compute code-change tables and browse them in a tree-driven preview. The
 * computation combines the imported source table "planit/DANE" with the main database table
 * through a task loaded from the default task file. Clicking a tree node picks which table the
 * data control shows, and the result node recomputes before showing. RunPlugin can call a
 * registered importer first when forced. Its output replaces any earlier tables of the same names
 * in the shared program dataset. SetParentModuleMenager must be called before clicks or RunPlugin
 * do anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using libCore;
using libCore.Interfaces;
using libCore.Attributes;
using libCore.Settings;
using libRaport.ChangeCode.Data;
using libCore.Translation;
using libCore.Modules;
using libRaport.Properties;

namespace libRaport.ChangeCode
{
	[ModuleVisble(ModuleVisibleType.NotVisible)]
	[Author("Jan Nowak")]
	[CreationDate("2009-01-05")]
	[ModuleType(ModuleTypeEnum.Safe)]
	[ModuleVisibleComponents(ModuleVisibleComponentsType.Preview|ModuleVisibleComponentsType.Properties)]
	[ModuleDescription("ChangesCode", "Program to changing defined codes from database")]
	public class ChangeCodes : IDatabasePlugin
	{
		/// <summary>
		/// Stays null until SetParentModuleMenager runs: node clicks then throw, and RunPlugin
		/// returns or throws depending on _throwException.
		/// </summary>
		ModuleMenager _mm;

		ChangeCodePreview _preview;
		ChangeCodePreviewData _data;
		bool _throwException;

		Task _currentTask;

		public bool Silent
		{
			get{ return _silent; }
			set{ _silent = value; }
		}
		
		/// <summary>
		/// Key under which cct is registered in ProgramSettings.Translation.
		/// </summary>
		string name = "ChangeCodes";
		ChangeCodeTranslation cct = new ChangeCodeTranslation();
		string _label = "Synchronizacja kodów";
		bool _silent = true;
		
		/// <summary>
		/// rTbl names the copied result table and can be overridden in the constructor. nTbl names
		/// the table returned by the task.
		/// </summary>
		string rTbl = "dtResult";
		string nTbl = "dtNewData";
		
		/// <summary>
		/// Source table that RunPlugin requires before it can compute anything.
		/// </summary>
		string requireTableData ="planit/DANE";
		
		string version="1.0.0.1";

		public ChangeCodes()
		{
			cct.EndChangeTranslation+=OnEndChangeTranslation;

			_preview = new ChangeCodePreview();
			_data = new ChangeCodePreviewData();
			
			_preview.Tree.NodeMouseClick+=OnPreviewNodeMouseClick;
			
			ProgramSettings.Translation[name] = cct;
			
			// The default "dtResult" is kept unless General/ResultDataTable is set.
			if(ProgramSettings.Data["General"]["ResultDataTable"]!=null)
			{
				rTbl = ProgramSettings.Data["General"]["ResultDataTable"].ToString();
			}
		}
		
		void OnPreviewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if(_mm==null)
			{
				throw new Exception(cct.CC_MAIN_MENAGER_NULL);
			}
			
			switch(e.Node.Name)
			{
				case "resultData":
					
					DataTable dr = _mm.ProgramDataSet.Tables[rTbl];
					
					if(dr != null || _mm.ProgramDataSet.Tables[requireTableData] != null)
					{
						// Clicking the result node computes the tables first (also when no result
						// exists yet), so the table is looked up again afterwards because RunPlugin
						// replaces it with a new instance.
						RunPlugin(_mm.ProgramDataSet, false);
						
						dr = _mm.ProgramDataSet.Tables[rTbl];
						
						_data.Data.DataSource = dr;
					}
					
					
					break;
					
				// Shows the main table named by General/MainDatabaseName, if the dataset has it.
				case "currentDatabase":
					
					DataTable da = _mm.ProgramDataSet.Tables[
						ProgramSettings.Data["General"]["MainDatabaseName"].ToString()
					                                        ];
					
					if(da != null)
					{
						_data.Data.DataSource = da;
					}
					
					break;
					
				case "datafromXmlFile":
					
					DataTable dxf = _mm.ProgramDataSet.Tables[ requireTableData ];
					
					if(dxf != null)
					{
						_data.Data.DataSource = dxf;
					}
					else
					{
						// No imported data yet, so a Yes answer runs RunPlugin with forceRun true
						// to import it first.
						AskAboutImportData();
					}
					
					break;
			}
			
		}
		
		void AskAboutImportData()
		{
			if(MessageBox.Show(cct.CC_NO_DATA_IMPORTED, cct.CC_QUESTION, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				RunPlugin(_mm.ProgramDataSet, true);
			}
		}
		
		void OnEndChangeTranslation(object sender, EventArgs e)
		{
			_label = cct.CC_LABEL;
			
			// Assumes the first root node has at least three children, in the order set here.
			_preview.Tree.Nodes[0].Text = cct.CC_DATA;
			_preview.Tree.Nodes[0].Nodes[0].Text = cct.CC_DATA_FROM_XML;
			_preview.Tree.Nodes[0].Nodes[1].Text = cct.CC_DATA_FROM_ACCESS;
			_preview.Tree.Nodes[0].Nodes[2].Text = cct.CC_DATA_RESULT;
		}
		
		public string[] SupportedFiles
		{
			get
			{
				return null;
			}
		}
		
		public ToolStripItem StatusStrip
		{
			get
			{
				return null;
			}
		}
		
		public string Version
		{
			get
			{
				return version;
			}
		}
		
		public string ModuleLabel
		{
			get
			{
				return _label;
			}
		}

		public System.Drawing.Image Icon
		{
			get
			{
				return null;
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
				return _data;
			}
		}
		
		public Control ControlView
		{
			get
			{
				return _preview;
			}
		}
		
		public ToolStripMenuItem Menu
		{
			get
			{
				return null;
			}
		}

		public void RunPlugin(DataSet ds)
		{
			this.RunPlugin(ds, false);
		}
		
		/// <summary>
		/// Every failed precondition returns quietly unless _throwException is set. Caught
		/// exceptions are rethrown, with only their message, while Silent is true (the default);
		/// otherwise they are shown in a message box.
		/// </summary>
		public void RunPlugin(DataSet ds, bool forceRun)
		{
			try
			{
				string MainTable = ProgramSettings.Data["General"]["MainDatabaseName"].ToString();

				if(_mm==null)
				{
					if(_throwException==true)
					{
						throw new Exception(cct.CC_MAIN_MENAGER_NULL);
					}
					
					return;
				}
				
				if(_mm.ProgramDataSet.Tables[requireTableData]==null)
				{
					// The importer is looked up by its registered name and fills the given
					// dataset; the table is then checked again below.
					if(forceRun==true)
					{
						SingleModule sm = _mm.Importers["ImportDataFromSeltetorToDataSetByXML"];
						
						if(sm!=null)
						{
							((IImportPlugin)sm.Instance).RunPlugin(ds);
						}
						else
						{
							if(_throwException)
							{
								throw new Exception(cct.CC_NO_SOURCE_TABLE);
							}
							
							return;
						}
					}
					
					//retry get table
					if(_mm.ProgramDataSet.Tables[requireTableData]==null)
					{
						if(_throwException)
						{
							throw new Exception(cct.CC_NO_MAIN_TABLE);
						}
						
						return;
					}
					else
					{
						// A successful import shows the new source table in the data control.
						_data.Data.DataSource = _mm.ProgramDataSet.Tables[requireTableData];
					}
				}
				
				//if there is no main table in main data set
				if(_mm.ProgramDataSet.Tables[MainTable]==null)
				{
					if(_throwException==true)
					{
						throw new Exception(cct.CC_NO_MAIN_TABLE);
					}
					
					return;
				}

				// The task is reloaded on every run: General/DefaultTaskFile picks the file and
				// General/DefaultTask picks the task in it.
				_currentTask = Task.LoadTaskFromFile(ProgramSettings.Data.GetFileName(ProgramSettings.Data["General"]["DefaultTaskFile"].ToString()), ProgramSettings.Data["General"]["DefaultTask"].ToString());

				if(_currentTask==null)
				{
					if(_throwException==true)
					{
						throw new Exception(cct.CC_ERROR_TASK_READING);
					}
					
					return;
				}

				// The source is copied and renamed to rTbl. Process receives the main table, the
				// source and this copy, and the table it returns becomes nTbl.
				DataTable rdt = _mm.ProgramDataSet.Tables[requireTableData].Copy();
				rdt.TableName = rTbl;

				DataTable ndt = _currentTask.Process(_mm.ProgramDataSet.Tables[MainTable], _mm.ProgramDataSet.Tables[requireTableData], rdt);
				
				ndt.TableName = nTbl;
				
				// DataSet rejects duplicate table names, so old tables are removed before adding.
				// Both are new instances, so earlier DataSource references still point at the old
				// tables.
				if(_mm.ProgramDataSet.Tables.Contains(rTbl))
				{
					_mm.ProgramDataSet.Tables.Remove(rTbl);
				}
				
				_mm.ProgramDataSet.Tables.Add(rdt);
				
				if(_mm.ProgramDataSet.Tables.Contains(nTbl))
				{
					_mm.ProgramDataSet.Tables.Remove(nTbl);
				}
				
				_mm.ProgramDataSet.Tables.Add(ndt);
			}
			catch(Exception ex)
			{
				if(Silent==true)
				{
					throw new Exception(ex.Message);
				}
				else
				{
					MessageBox.Show(string.Format(cct.CC_ERROR_OCCURE, ex.Message));
				}
			}
		}
		
		public void SetParentModuleMenager(ModuleMenager mm)
		{
			_mm = mm;
			
			// Hooks the dataset's table list. The handler below is empty.
			_mm.ProgramDataSet.Tables.CollectionChanged+=this.OnCollectionChanged;
		}
		
		private void OnCollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			
		}
	}
}
