#define DEBUG
using System;
using System.Drawing;
using System.Windows.Forms;
using Skybound.VisualTips;
using Microsoft.Win32;
using System.Diagnostics;
using Oledb = System.Data.OleDb;
using System.Xml;
using System.Xml.XPath;
using Dalmerio;

namespace UniversalMod
{
	public partial class FormaGlowna : Form
	{
		private void WykonajProcBtn_Click(object sender, System.EventArgs e)
		{
			var xmlPath = "door.xml";
			var xmlDoc = new XmlDocument();
			var reader = new XmlTextReader(xmlPath);
			reader.XmlResolver = null;
			try
			{
				xmlDoc.Load(reader); // load the file.
				reader.Close();
				reader = null;
			}
			catch(Exception  ex)
			{
				reader.Close();
				MessageBox.Show("Błąd przy odczycie pliku "+ex.Message, "Edytor graficzny", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
				Close();
				return;
			}
			var x_root = xmlDoc.DocumentElement;
			x_root.SelectSingleNode("/room/objects/object[@id='1']/description/size/x").InnerText = PodstawZmienne("{Swiatlo_X}");
			x_root.SelectSingleNode("/room/objects/object[@id='1']/description/size/y").InnerText = PodstawZmienne("{Swiatlo_Z}");
			x_root.SelectSingleNode("/room/objects/object[@id='1']/description/size/z").InnerText = PodstawZmienne("{Y}");
			x_root.SelectSingleNode("/room/objects/object/description/levels").InnerText = PodstawZmienne("2");
			x_root.SelectSingleNode("/room/objects/object/description/overflow").InnerText = Oblicz("Round(" + PodstawZmienne("{Fronty_zakladka}") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/startSpace").InnerText = Oblicz("Round(" + PodstawZmienne("{Luz_Start}") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/profilewidth").InnerText = Oblicz("Round(" + PodstawZmienne("2*{RaczkaW}") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/trackOffset").InnerText = Oblicz("Round(" + PodstawZmienne("50") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/profileBottom").InnerText = Oblicz("Round(" + PodstawZmienne("{RamkaDol}") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/profileOuterBottom").InnerText = Oblicz("Round(" + PodstawZmienne("{RamkaDol}+10mm") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/profileTop").InnerText = Oblicz("Round(" + PodstawZmienne("{RamkaGora}") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/profileOuterTop").InnerText = Oblicz("Round(" + PodstawZmienne("{RamkaGora}+10mm") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/bottomOffset").InnerText = Oblicz("Round(" + PodstawZmienne("5") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/trackHeight").InnerText = Oblicz("Round(" + PodstawZmienne("7") + ")");
			x_root.SelectSingleNode("/room/objects/object/description/profileOuterWidth").InnerText = Oblicz("Round(" + PodstawZmienne("{RaczkaS}+2mm") + ")");
			
			string Ruller = PodstawZmienne("{DEF_Ruller}");
			XmlNode x_rullerNode = xmlDoc.CreateNode(XmlNodeType.Element, "rullers", null);
			x_root.SelectSingleNode("/room/objects/object").AppendChild(x_rullerNode);
			x_root.SelectSingleNode("/room/objects/object/rullers").InnerXml = Ruller;
			
			for (int i=1; i <= Convert.ToInt16(PodstawZmienne("{SelectedObjs}")); i++)
			{
				var x_id = xmlDoc.CreateNode(XmlNodeType.Attribute, "id", "");
				x_id.Value = i.ToString();
				var x_type = xmlDoc.CreateNode(XmlNodeType.Attribute, "type", "");
				x_type.Value = "door";
				var part = xmlDoc.CreateElement("part");
				part.Attributes.SetNamedItem(x_id);
				part.Attributes.SetNamedItem(x_type);
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly").AppendChild(part);
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']").AppendChild(xmlDoc.CreateElement("description"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']").AppendChild(xmlDoc.CreateElement("childs"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description").AppendChild(xmlDoc.CreateElement("size"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description").AppendChild(xmlDoc.CreateElement("level"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description").AppendChild(xmlDoc.CreateElement("planitid"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/size").AppendChild(xmlDoc.CreateElement("x"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/size").AppendChild(xmlDoc.CreateElement("y"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/size").AppendChild(xmlDoc.CreateElement("z"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/size/x").InnerText = PodstawZmienne("{Fronty_X}");
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/size/y").InnerText = Oblicz(PodstawZmienne("Round({Fronty_Z})"));
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/size/z").InnerText = PodstawZmienne("40");
				x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/planitid").InnerText = PodstawZmienne("{SelectedObj"+i.ToString()+"}");
				if (PodstawZmienne("{Schemat_frontow}")=="Schemat 3") {
					if (i % 2 == 0)
					{
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("0");
					} else {
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("1");
					}
				}
				if (PodstawZmienne("{Schemat_frontow}")=="Schemat 1") {
					if (i % 2 == 0)
					{
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("1");
					} else {
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("0");
					}
				}
				if (PodstawZmienne("{Schemat_frontow}")=="Schemat 2") {
					if (i == 1)
					{
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("1");
					} else if (i == 2) {
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("0");
					} else if (i == 3) {
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("0");
					} else if (i == 4) {
						x_root.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+i.ToString()+"']/description/level").InnerText = PodstawZmienne("1");
					}
					
				}
				
			}
			var xmlPathOut = "doorOut.xml";
			try
			{
				xmlDoc.Save(xmlPathOut);
			}
			catch(Exception  ex)
			{
				MessageBox.Show("Błąd przy zapisie pliku "+ex.Message, "Edytor graficzny", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
				Close();
				return;
			}
			
			Process DoorApp = new System.Diagnostics.Process();
			string appStr = Application.StartupPath.ToString()+"\\ClosetDesigner.exe";
			DoorApp.StartInfo.FileName = appStr;
			DoorApp.StartInfo.Arguments = "/runtime:Planit";
			DoorApp.Start();
			DoorApp.WaitForExit();
			
			
			
			var xmlPathIn = "~doorCloset.xml";
			var xmlDoc_next = new XmlDocument();
			var reader_next = new XmlTextReader(xmlPathIn);
			reader_next.XmlResolver = null;
			try
			{
				xmlDoc_next.Load(reader_next); // load the file.
				reader_next.Close();
				reader_next = null;
			}
			catch(Exception  ex)
			{
				reader_next.Close();
				MessageBox.Show("Błąd przy odczycie pliku "+ex.Message, "Edytor graficzny", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
				Close();
				return;
			}
			var x_root_next = xmlDoc_next.DocumentElement;
			
			defIni.RemoveSection("TEMP_PARAM_START");
			var numberOfFronts = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly").ChildNodes.Count;
			for (int j=1; j <= numberOfFronts; j++)
			{
				defIni.RemoveSection("TEMP_PARAM_"+j.ToString());

				var numberOfAreas = x_root_next.SelectNodes("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@type='obj_door_area']").Count;
				//Do zerowania
				for(int l=1; l <= 7; l++)
				{
					var xP1 = "0";
					var yP1 = "0";
					var xP2 = "0";
					var yP2 = "0";
					var xP3 = "0";
					var yP3 = "0";
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "10"+l.ToString()+"xx", "\""+xP1+"\" , \""+xP2+"\" , \""+yP1+"\" , \""+yP2+"\" , \""+xP3+"\" , \""+yP3+"\"", false);
					
					var xP1_scope = "0";
					var yP1_scope = "0";
					var xP2_scope = "0";
					var yP2_scope = "0";
					var xP3_scope = "0";
					var yP3_scope = "0";
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "12"+l.ToString()+"xx", "\""+xP1_scope+"\" , \""+yP1_scope+"\" , \""+xP2_scope+"\" , \""+yP2_scope+"\" , \""+xP3_scope+"\" , \""+yP3_scope+"\"", false);
				}
				
				for(int k=1; k <= numberOfAreas; k++)
				{
					
					//Do skopiowania
					string AreaNumber = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/@color").InnerText.Replace("Panel ","");
					var xP1_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[1]/x").InnerText;
					var xP2_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[2]/x").InnerText;
					var yP1_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[3]/x").InnerText;
					var yP2_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[4]/x").InnerText;
					var xP3_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[5]/x").InnerText;
					var yP3_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[6]/x").InnerText;
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "10"+AreaNumber+"xx", "\""+xP1_scope+"\" , \""+xP2_scope+"\" , \""+yP1_scope+"\" , \""+yP2_scope+"\" , \""+xP3_scope+"\" , \""+yP3_scope+"\"", false);
					
					var xP1 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[1]/y").InnerText;
					var xP2 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[2]/y").InnerText;
					var yP1 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[3]/y").InnerText;
					var yP2 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[4]/y").InnerText;
					var xP3 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[5]/y").InnerText;
					var yP3 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+k.ToString()+"']/points/point[6]/y").InnerText;
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "12"+AreaNumber+"xx", "\""+xP1+"\" , \""+xP2+"\" , \""+yP1+"\" , \""+yP2+"\" , \""+xP3+"\" , \""+yP3+"\"", false);
				}
				defIni.WriteValue("TEMP_PARAM_START", "TEMP_PARAM_"+j.ToString(), "\"mod:ApplyParameters@TEMP_DEF_2_Front"+j.ToString()+		"@:TEMP_PARAM_"+j.ToString()+"\", \"{X}\", \"{Y}\" , \"{Z}\" , \"ParentRel:0\",\"ParentRel:0\",\"ParentRel:0\",\"\",\"\"",   false);
				
				var numberOfGlasses = x_root_next.SelectNodes("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@type='obj_door_divine']").Count;
				for(int k=1; k <= numberOfGlasses; k++)
				{
					//Do skopiowania
					string GlassLength = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/@length").InnerText;
					var xP1 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[1]/x").InnerText;
					var xP2 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[2]/x").InnerText;
					var yP1 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[3]/x").InnerText;
					var yP2 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[4]/x").InnerText;
					var xP3 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[5]/x").InnerText;
					var yP3 = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[6]/x").InnerText;
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "14"+k.ToString()+"xx", "\""+xP1+"\" , \""+xP2+"\" , \""+yP1+"\" , \""+yP2+"\" , \""+xP3+"\" , \""+yP3+"\"", false);

					var xP1_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[1]/y").InnerText;
					var xP2_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[2]/y").InnerText;
					var yP1_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[3]/y").InnerText;
					var yP2_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[4]/y").InnerText;
					var xP3_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[5]/y").InnerText;
					var yP3_scope = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/childs/child[@id='"+(numberOfAreas+k).ToString()+"']/points/point[6]/y").InnerText;
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "16"+k.ToString()+"xx", "\""+xP1_scope+"\" , \""+xP2_scope+"\" , \""+yP1_scope+"\" , \""+yP2_scope+"\" , \""+xP3_scope+"\" , \""+yP3_scope+"\"", false);
					
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "10"+k.ToString()+"00", GlassLength, true);
				}
				for(int l=numberOfGlasses+1; l <= 6; l++)
				{
					var xP1 = "0";
					var yP1 = "0";
					var xP2 = "0";
					var yP2 = "0";
					var xP3 = "0";
					var yP3 = "0";
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "14"+l.ToString()+"xx", "\""+xP1+"\" , \""+xP2+"\" , \""+yP1+"\" , \""+yP2+"\" , \""+xP3+"\" , \""+yP3+"\"", false);
					var xP1_scope = "0";
					var yP1_scope = "0";
					var xP2_scope = "0";
					var yP2_scope = "0";
					var xP3_scope = "0";
					var yP3_scope = "0";
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "16"+l.ToString()+"xx", "\""+xP1_scope+"\" , \""+xP2_scope+"\" , \""+yP1_scope+"\" , \""+yP2_scope+"\" , \""+xP3_scope+"\" , \""+yP3_scope+"\"", false);
					defIni.WriteValue("TEMP_PARAM_"+j.ToString(), "10"+l.ToString()+"00", "0", true);
				}
			
				var RullersString = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/rullers").InnerXml.ToString();
				defIni.WriteValue("TEMP_RULERS", "DEF", RullersString, true);
				
				string PlanitIdOfFront = x_root_next.SelectSingleNode("/room/objects/object[@id='1']/assembly/part[@id='"+j.ToString()+"']/description/planitid").InnerText;
				defIni.WriteValue("TEMP_PARAM_START", "TEMP_PARAM_"+j.ToString(), "\"mod:ApplyParameters@"+PlanitIdOfFront+		"@TEMP_PARAM_"+j.ToString()+"\", \"{X}\", \"{Y}\" , \"{Z}\" , \"ParentRel:0\",\"ParentRel:0\",\"ParentRel:0\",\"\",\"\"",   false);
			}
			
		}
		private void LoadTemplate(object sender, System.EventArgs e)
		{
			Control ctrl = sender as Control;
			string nazwa = ctrl.Text;
			nazwa = "Template_"+nazwa.Replace(" ","_");
			var scrollY = Flow_Parametry.AutoScrollPosition.Y;
		  ZapiszParametry(ostatnioWybrany);

		  Flow_Parametry.Controls.Clear();
		  var templateKeys = inIni.ReadKeys(nazwa);
		  for(int i=0 ;i < templateKeys.Length; i++ )
		  {
				var key = templateKeys[i];
				var value = inIni.ReadValue(nazwa,  key, 1);
				var opis = outIni.ReadValue("Parametry",  key, 2); 
				outIni.WriteValue("Parametry", key,  value+"\",\"" +opis, true);
		  }
		  AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
		  
		  Flow_Parametry.AutoScrollPosition = new System.Drawing.Point(Flow_Parametry.AutoScrollPosition.X, -scrollY); 
	 }
	  
	  
	  private void AddParametrsFields(string[] items, string section)
	  {
		#if DEBUG
		DateTime timeStart = DateTime.Now;
		Console.WriteLine(timeStart);	  
		#endif
		foreach (string key in items)
		  {
			// będę twworzył pola parametrów
				  DodajPoleParametru(section, key);
		  }
		#if DEBUG
		DateTime timeEnd= DateTime.Now;
		Console.WriteLine(timeEnd);
		TimeSpan timeDiff = timeEnd - timeStart;
		System.Diagnostics.Debug.WriteLine("Time for adding controls : "+timeDiff);
		#endif
	  }
	  private void RefreshBtn_Click(object sender, System.EventArgs e)
	  { 
			var scrollY = Flow_Parametry.AutoScrollPosition.Y;
		  Control ctrl = sender as Control;
		  string name = ctrl.Name;
		  ZapiszParametry(ostatnioWybrany);
		  
		  Flow_Parametry.Controls.Clear();
		  var nameParts = name.Split('-');
		  AddParametrsFields(inIni.ReadKeys(nameParts[0]), nameParts[0]);
		  
		  Flow_Parametry.AutoScrollPosition = new System.Drawing.Point(Flow_Parametry.AutoScrollPosition.X, -scrollY); 
	  }

	  private void SaveBtn_Click(object sender, System.EventArgs e)
	  {
		ZapiszParametry(ostatnioWybrany);
	  }
	}
}
