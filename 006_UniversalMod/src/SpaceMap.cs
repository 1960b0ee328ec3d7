using System;
using System.Windows.Forms;
using System.Drawing;

namespace UniversalMod
{
	/// <summary>
	/// Draws one field as a filled rectangle inside a dotted frame for the whole unit. The frame is
	/// scaled to the control's width or height, and the control resizes its own height to fit on
	/// every paint.
	/// </summary>
	public class UnitPictureBox : PictureBox
	{
		/// <summary>
		/// Used for all four sides of the border drawn at the end of OnPaint. Setting it stores the
		/// value only, so the new width shows on the next paint.
		/// </summary>
		private int valBorderWidth=1;
		public int BorderWidth
		{
			get{ return this.valBorderWidth; }
			set{ this.valBorderWidth=value; }
		}
		private Color valBorderColor=Color.Red;
		public Color BorderColor
		{
			get{ return this.valBorderColor; }
			set{ this.valBorderColor=value; }
		}
		
		public UnitPictureBox()
		{
		
		}
		
		/// <summary>
		/// Tag is read again on each paint. It must be non-null and hold at least eight
		/// ';'-separated values, each accepted by Convert.ToInt16, or painting throws.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe){ 
			
		base.OnPaint(pe);
			
		string[] pom = (this.Tag.ToString()).Split(';');
		// x, y, w and h are the field in unit coordinates, with y counted upward from the bottom
		// (see the flip in the rectangle below). szer and wys are the pixel area, and unit_w and
		// unit_h are the unit's extent.
		int x=Convert.ToInt16(pom[0]);
		int y=Convert.ToInt16(pom[1]);
		int w=Convert.ToInt16(pom[2]);
		int h=Convert.ToInt16(pom[3]);
		int szer=Convert.ToInt16(pom[4]);
		int wys=Convert.ToInt16(pom[5]);
		int unit_w=Convert.ToInt16(pom[6]);
		int unit_h=Convert.ToInt16(pom[7]);
		int ws_x=0;
		int ws_y=0;
		int padding_x=5;
		int padding_y=5;
		// faktor is a percent scale that fits the longer unit side into the area, less padding on
		// both sides. Example: szer=150, unit_w=700, unit_h=500 gives 100*(150-10)/700=20, so 700
		// units become 140 px. Integer division truncates, and a zero unit_h with unit_w not
		// larger throws DivideByZeroException.
		int faktor=100;
		//znajdujemy wspolczynnik
		if(unit_w>unit_h) faktor=100*(szer-2*padding_x)/unit_w;
		else faktor=100*(wys-2*padding_y)/unit_h;
		//wyliczamy nowy sektorek
		ws_x=szer/2-unit_w*faktor/100/2;
		// ws_x centres the scaled unit horizontally, and ws_y is the bottom margin. With the
		// example above, ws_x = 75 - 700*20/100/2 = 5 and ws_y = 10.
		ws_y=2*padding_y;
		// Example: 500*20/100 + 4*5 = 120 px. This is the scaled unit height plus the top and
		// bottom margins.
		int h_field=unit_h*faktor/100+4*padding_y;
		// Height is read on the next lines to flip y, so it must already hold the new size here.
		this.Size=new System.Drawing.Size(szer,h_field);
		//dodatkowe oblokowanie dostepnej przestrzeni
		Rectangle rect;
		// The brush and pen are created on every paint and disposed right after the fill.
		SolidBrush brush = new SolidBrush(Color.FromArgb(98,194,208));
		Pen pen= new Pen(Color.Gray);
		pen.DashStyle= System.Drawing.Drawing2D.DashStyle.Dot; 
		pen.Width= 1.5F;
		// The dotted outline sits 2 px left of and 4 px below ws_y, so it does not touch the field
		// fills.
		pe.Graphics.DrawRectangle(pen,ws_x-2,ws_y-4,unit_w*faktor/100+2,unit_h*faktor/100+4);//przestrzen dostepna		
		//pola
		rect= new Rectangle(ws_x+x*faktor/100,this.Height-(ws_y+(y+h)*faktor/100),w*faktor/100,h*faktor/100);
		// The rectangle top is Height - (ws_y + (y+h)*faktor/100). With Height=120, faktor=20, y=0
		// and h=200, the top is 120 - (10+40) = 70 and the rectangle is 40 px tall, ending ws_y
		// above the bottom.
		pe.Graphics.FillRectangle(brush, rect);				
		brush.Dispose(); pen.Dispose();
		
		// The whole control is framed, also when only part of it is repainted.
		ControlPaint.DrawBorder(pe.Graphics, this.ClientRectangle, BorderColor, valBorderWidth, ButtonBorderStyle.Solid, BorderColor, valBorderWidth, ButtonBorderStyle.Solid, BorderColor, valBorderWidth, ButtonBorderStyle.Solid,  BorderColor, valBorderWidth, ButtonBorderStyle.Solid); 
		
		}
		
	}
	
	
	
	
	

	
	/// <summary>
	/// Paints a map of several fields from Tag. The first '|' segment is a colour key, and each
	/// later segment is one field record. A record whose key equals the first segment is
	/// highlighted and labelled with its size. Records share the label variables, the string format
	/// and the control size, so the last record decides the final height and the last match decides
	/// the label.
	/// </summary>
	public class UnitPictureBoxOne : PictureBox
	{
		private int valBorderWidth=1;
		public int BorderWidth
		{
			get{ return this.valBorderWidth; }
			set{ this.valBorderWidth=value; }
		}
		private Color valBorderColor=Color.Red;
		public Color BorderColor
		{
			get{ return this.valBorderColor; }
			set{ this.valBorderColor=value; }
		}
		
		
        private string _doorReplacmentString;

	    public string doorReplacmentString {
	        get { return this._doorReplacmentString; }
	        set { this._doorReplacmentString = value; }
	    }
        
        private string _doorRectangleString;
	    public string doorRectangleString {
	        get { return this._doorRectangleString; }
	        set { this._doorRectangleString = value; }
	    }
		public UnitPictureBoxOne()
		{
		
		}
		
		protected override void OnPaint(PaintEventArgs pe){ 
			
		base.OnPaint(pe);
			
		string[] separators_v = {"|"};		
		// The loop runs from 1 to Length-2, so the last segment is never drawn. For example,
		// "A|r1|r2|" splits into four parts and only r1 and r2 are painted.
		string[] pom_v = (this.Tag.ToString()).Split(separators_v,StringSplitOptions.None);
		string kolor = pom_v[0];
		
		//DrawingTool=================
		string dt="";
		// dt and dt_loc are overwritten by each matching field and drawn once after the loop. Only
		// the last match's size label appears. With no match, an empty string is drawn at (0,0).
		string dt1="";
		PointF dt_loc=new PointF() ,dt_loc1=new PointF();
		// The format centres every caption on its anchor point. It is shared by all records and
		// disposed only after the final label is drawn.
		System.Drawing.StringFormat sf =new StringFormat();
		sf.Alignment = StringAlignment.Center;
		sf.LineAlignment = StringAlignment.Center;		
		
		for(int v_i=1;v_i<pom_v.Length-1;v_i++)//1
		{//1_p
		if(pom_v[v_i] == "") continue; // a type written by TypDefForm has no field rectangle
					
		//WIDZET=====		
		string[] separators = { "&" };	
		// Only the text before the first '&' is parsed.
		string[] pom = (pom_v[v_i]).Split(separators,StringSplitOptions.None);
		
		//parametry plikow xml
		//dane1
		string[] separators_x = { ";" };		
		// row needs at least 14 fields. Fields 0-7 are read as in UnitPictureBox, then come the
		// colour key and the type, then x2, y2 and w2. Field 13 is "h2@text", and its '@' split
		// must give two parts.
		string[] row = pom[0].Split(separators_x,StringSplitOptions.None);
		int x=Convert.ToInt16(row[0]);
		int y=Convert.ToInt16(row[1]);
		int w=Convert.ToInt16(row[2]);
		int h=Convert.ToInt16(row[3]);
		int szer=Convert.ToInt16(row[4]);
		int wys=Convert.ToInt16(row[5]);
		int unit_w=Convert.ToInt16(row[6]);
		int unit_h=Convert.ToInt16(row[7]);
		string kolor_test=row[8];
		string type=row[9];
		//dane2
		int x2=Convert.ToInt16(row[10]);
		int y2=Convert.ToInt16(row[11]);
		int w2=Convert.ToInt16(row[12]);
		string opis=row[13];
		string[] separators_d = {"@"};		
		string[] pom_d = (opis.ToString()).Split(separators_d,StringSplitOptions.None);
		int h2=Convert.ToInt16(pom_d[0]);
		string doorAccess=pom_d[1];
		//parametry editora
		int ws_x=0;
		int ws_y=0;
		int padding_x=5;
		int padding_y=5;
		// The scale and margins are recomputed from each record's own sizes, using the same
		// arithmetic as UnitPictureBox.
		int faktor=100;
		//znajdujemy wspolczynnik
		if(unit_w>unit_h) faktor=100*(szer-2*padding_x)/unit_w;
		else faktor=100*(wys-2*padding_y)/unit_h;
		//wyliczamy nowy sektorek
		ws_x=szer/2-unit_w*faktor/100/2;
		ws_y=2*padding_y;
		int h_field=unit_h*faktor/100+4*padding_y;
		//dopasowanie wysokosci mapy
		this.Size=new System.Drawing.Size(szer,h_field);
		//dodatkowe oblokowanie dostepnej przestrzeni
		Rectangle rect,rect2;
		// brush1 marks the selected field, brush2 is a lighter shade for secondary areas, and
		// brush3 is the light grey fill for fields that do not match.
		SolidBrush brush1 = new SolidBrush(Color.FromArgb(98,194,208));
		SolidBrush brush2 = new SolidBrush(Color.FromArgb(152,216,224));
		SolidBrush brush3 = new SolidBrush(Color.FromArgb(240,240,240));
		Pen pen= new Pen(Color.Gray);
		Pen pen1= new Pen(Color.Gray);
		pen1.DashStyle= System.Drawing.Drawing2D.DashStyle.Dot; 
		pen1.Width= 1.5F;
		
		Pen dt_pen1= new Pen(Color.DarkOrange);
		dt_pen1.DashStyle= System.Drawing.Drawing2D.DashStyle.Dot; 
		dt_pen1.Width= 1.5F;
		
		//TYPY SEKTOROW====
		switch(type)
		{
			// Normal, EndUnitCargo and EndUnit each draw the unit frame and one field. Any type
			// not listed falls to default and draws nothing for that record.
			case "Normal":
			{
				//part1
				pe.Graphics.DrawRectangle(pen1,ws_x-2,ws_y-4,unit_w*faktor/100+2,unit_h*faktor/100+4);//przestrzen dostepna								
				rect = new Rectangle(ws_x+x*faktor/100,this.Height-(ws_y+(y+h)*faktor/100),w*faktor/100,h*faktor/100);
				if(kolor == kolor_test) 
				{
					pe.Graphics.FillRectangle(brush1, rect);						
					dt=w.ToString()+"x"+h.ToString();
    				dt_loc=new Point(ws_x+x*faktor/100+w*faktor/100/2,this.Height-(ws_y+(y+h)*faktor/100)+h*faktor/100/2);
					// A key containing "alternat" (case-insensitive) adds a caption 10 px below
					// the matching field's centre. With such a key, non-matching Normal fields are
					// left unfilled.
					if(kolor.ToLower().Contains("alternat"))
					{
						dt_loc1=new PointF(szer/2,this.Height-(ws_y+(y+h)*faktor/100)+h*faktor/100/2+10);
						using (Font font = new Font("Arial", 6,
          				FontStyle.Regular)) pe.Graphics.DrawString("PRZESTRZEŃ POŁĄCZONA",font,Brushes.DarkSlateBlue,dt_loc1,sf);
					}
				}
				else
				{
					if(!kolor.ToLower().Contains("alternat")) pe.Graphics.FillRectangle(brush3, rect);
				}
            	break;
           	}
			// Same as Normal but without the "alternat" handling, so non-matching fields are
			// always filled grey.
			case "EndUnitCargo":
			{
				//part1
				pe.Graphics.DrawRectangle(pen1,ws_x-2,ws_y-4,unit_w*faktor/100+2,unit_h*faktor/100+4);//przestrzen dostepna								
				rect = new Rectangle(ws_x+x*faktor/100,this.Height-(ws_y+(y+h)*faktor/100),w*faktor/100,h*faktor/100);
				if(kolor == kolor_test) 
				{
					pe.Graphics.FillRectangle(brush1, rect);						
					dt=w.ToString()+"x"+h.ToString();
    				dt_loc=new Point(ws_x+x*faktor/100+w*faktor/100/2,this.Height-(ws_y+(y+h)*faktor/100)+h*faktor/100/2);         			
				}
				else
				{
					pe.Graphics.FillRectangle(brush3, rect);
				}
				break;
			}
			case "EndUnit":
			{
				//part1
				pe.Graphics.DrawRectangle(pen1,ws_x-2,ws_y-4,unit_w*faktor/100+2,unit_h*faktor/100+4);//przestrzen dostepna								
				rect = new Rectangle(ws_x+x*faktor/100,this.Height-(ws_y+(y+h)*faktor/100),w*faktor/100,h*faktor/100);
				if(kolor == kolor_test) 
				{
					pe.Graphics.FillRectangle(brush1, rect);						
					dt=w.ToString()+"x"+h.ToString();
    				dt_loc=new Point(ws_x+x*faktor/100+w*faktor/100/2,this.Height-(ws_y+(y+h)*faktor/100)+h*faktor/100/2);         			
				} 
				else
				{
					pe.Graphics.FillRectangle(brush3, rect);
				}
				break;
			}
			case "StraightCorner":
			{
				//part1
				pe.Graphics.DrawRectangle(pen1,ws_x-2,ws_y-4,unit_w*faktor/100+2,unit_h*faktor/100+4);//przestrzen dostepna								
				rect = new Rectangle(ws_x+x*faktor/100,this.Height-(ws_y+(y+h)*faktor/100),w*faktor/100,h*faktor/100);
				// The second rectangle uses x2, y2, w2 and h2 with the same y flip. In the
				// matching case the first rectangle takes the lighter shade, and the second is
				// highlighted and labelled at once with its own size.
				rect2 = new Rectangle(ws_x+x2*faktor/100,this.Height-(ws_y+(y2+h2)*faktor/100),w2*faktor/100,h2*faktor/100);
				
				//DRAWING TOOLLL============
				
				if(kolor == kolor_test) 
				{
					pe.Graphics.FillRectangle(brush2, rect);
					pe.Graphics.FillRectangle(brush1, rect2);						
					dt=w.ToString()+"x"+h.ToString();
    				dt_loc=new Point(ws_x+x*faktor/100+w*faktor/100/2,this.Height-(ws_y+(y+h)*faktor/100)+h*faktor/100/2);          	
					dt1=w2.ToString()+"x"+h2.ToString();
					// A y of top + h2*faktor/100 - 10 puts the caption 10 px above the second
					// rectangle's bottom edge.
					dt_loc1=new PointF(ws_x+x2*faktor/100+w2*faktor/100/2,this.Height-(ws_y+(y2+h2)*faktor/100)+h2*faktor/100-10);//(-10 bo zaistnieje obramowanie korpusu
    					
					
					using (Font font = new Font("Arial", 7,
          			FontStyle.Regular)) pe.Graphics.DrawString(dt1,font,Brushes.DarkRed,dt_loc1,sf);
					
         			
				}
				else
				{
					// When the key does not match, only the first rectangle is filled, and the
					// second is not drawn.
					pe.Graphics.FillRectangle(brush3, rect);
				}
				
				break;
			}
			case "L-Corner":
			{
				//part1
				Point ptt1 = new Point(70,5);
				Point ptt2 = new Point(130,20);
				Point ptt3 = new Point(95,35);
				Point ptt4 = new Point(70,27);
				Point ptt5 = new Point(45,35);
				Point ptt6 = new Point(10,20);
				Point ptt7 = new Point(70,5);
				Point[] PT = {ptt1,ptt2,ptt3,ptt4,ptt5,ptt6,ptt7};
				pe.Graphics.DrawPolygon(pen, PT);
				pe.Graphics.FillPolygon(brush2, PT);
				
				Point ptt8 = new Point(130,20);
				Point ptt9 = new Point(130,h_field-35);
				Point ptt10 = new Point(95,h_field-17);
				Point ptt11 = new Point(95,35);
				Point[] PTTT = { ptt8, ptt9, ptt10, ptt11 };
				pe.Graphics.DrawPolygon(pen, PTTT);
				pe.Graphics.FillPolygon(brush2, PTTT);
				
				Point ptt12 = new Point(10,20);
				Point ptt13 = new Point(10,h_field-35);
				Point ptt14 = new Point(45,h_field-17);
				Point ptt15 = new Point(45,35);
				Point[] PTT = { ptt12, ptt13, ptt14, ptt15 };
				pe.Graphics.DrawPolygon(pen, PTT);
				pe.Graphics.FillPolygon(brush2, PTT);
				
				
				
				Point ptt16 = new Point(70,27);
				Point ptt17 = new Point(95,35);
				Point ptt18 = new Point(95,h_field-17);
				Point ptt19 = new Point(70,h_field-30);
				Point[] PP = { ptt16, ptt17, ptt18, ptt19 };
				pe.Graphics.DrawPolygon(pen, PP);
				// The two inner quadrilaterals share the vertical edge at x=70 and take the
				// highlight fill. The outer pieces take the lighter shade.
				pe.Graphics.FillPolygon(brush1, PP);
				
				Point ptt20 = new Point(70,27);
				Point ptt21 = new Point(45,35);
				Point ptt22 = new Point(45,h_field-17);
				Point ptt23 = new Point(70,h_field-30);
				Point[] PPP = { ptt20, ptt21, ptt22, ptt23 };
				pe.Graphics.DrawPolygon(pen, PPP);
				pe.Graphics.FillPolygon(brush1, PPP);
				   
				
				//DRAWING TOOLLL============	
				dt_loc1 = new PointF(szer/2,this.Height-10);								    	
				
				// The caption is centred horizontally, 10 px above the control's bottom.
				using (Font font = new Font("Arial", 7,
          			FontStyle.Regular)) pe.Graphics.DrawString("L-Corner",font,Brushes.DarkRed,dt_loc1,sf);
				
				break;
			}
			case "D-Corner":
			{
				//part1
				Point ptt1 = new Point(70,5);
				Point ptt2 = new Point(130,20);
				Point ptt3 = new Point(95,35);								
				Point ptt5 = new Point(45,35);
				Point ptt6 = new Point(10,20);
				Point ptt7 = new Point(70,5);
				Point[] PT = {ptt1,ptt2,ptt3,ptt5,ptt6,ptt7};
				pe.Graphics.DrawPolygon(pen, PT);
				pe.Graphics.FillPolygon(brush2, PT);
				
				Point ptt8 = new Point(130,20);
				Point ptt9 = new Point(130,h_field-35);
				Point ptt10 = new Point(95,h_field-17);
				Point ptt11 = new Point(95,35);
				Point[] PTTT = { ptt8, ptt9, ptt10, ptt11 };
				pe.Graphics.DrawPolygon(pen, PTTT);
				pe.Graphics.FillPolygon(brush2, PTTT);
				
				Point ptt12 = new Point(10,20);
				Point ptt13 = new Point(10,h_field-35);
				Point ptt14 = new Point(45,h_field-17);
				Point ptt15 = new Point(45,35);
				Point[] PTT = { ptt12, ptt13, ptt14, ptt15 };
				pe.Graphics.DrawPolygon(pen, PTT);
				pe.Graphics.FillPolygon(brush2, PTT);
				
				
				Point ptt21 = new Point(45,35);
				Point ptt2a = new Point(95,35);
				Point ptt3a = new Point(95,h_field-17);
				Point ptt4a = new Point(45,h_field-17);
				Point[] PA = { ptt21, ptt2a, ptt3a, ptt4a };
				pe.Graphics.DrawPolygon(pen, PA);
				pe.Graphics.FillPolygon(brush1, PA);
				   
				
				//DRAWING TOOLLL============	
				dt_loc1 = new PointF(szer/2,this.Height-10);								    	
				
				using (Font font = new Font("Arial", 7,
          			FontStyle.Regular)) pe.Graphics.DrawString("D-Corner",font,Brushes.DarkRed,dt_loc1,sf);
				
				break;
			}
			default:
			{
				
				break;
			}
		}
		// Brushes and pens are created and disposed once per record inside the loop.
		brush1.Dispose(); brush2.Dispose(); brush3.Dispose(); pen.Dispose(); pen1.Dispose(); dt_pen1.Dispose();
	            	
		}//1_p_end	
			
		//DRAWING TOOLLL============	
		using (Font font = new Font("Arial", 7,FontStyle.Regular)) pe.Graphics.DrawString(dt,font,Brushes.Black,dt_loc,sf);
		// Disposed only after the final label has used it.
		sf.Dispose();
					
		// Drawn last so the border stays on top of every field fill.
		ControlPaint.DrawBorder(pe.Graphics, this.ClientRectangle, BorderColor, valBorderWidth, ButtonBorderStyle.Solid, BorderColor, valBorderWidth, ButtonBorderStyle.Solid, BorderColor, valBorderWidth, ButtonBorderStyle.Solid,  BorderColor, valBorderWidth, ButtonBorderStyle.Solid); 
		
		}
		
	}
	
	
	
	
	
	
	
	
	//pictureBox
	
		  
		
	
	public class PictureBoxEx : PictureBox
	{
		/// <summary>
		/// Border width for all four sides, drawn last in OnPaint.
		/// </summary>
		private int valBorderWidth=1;
		/// <summary>
		/// OnPaint shows a local price parsed from Text, not this property.
		/// </summary>
		public string price
        {
            get { return this._price; }
            set { this._price = value; }
        }
        private string _price; 
        /// <summary>
        /// Compared exactly with "True" (case-sensitive) in both OnPaint and OnMouseDown. The icon
        /// and its popup appear together.
        /// </summary>
        public string anim
        {
            get { return this._anim; }
            set { this._anim = value; }
        }
        private string _anim; 
        /// <summary>
        /// An empty string or "Null" means no message, which hides the icon and disables its click
        /// zone.
        /// </summary>
        public string msg
        {
            get { return this._msg; }
            set { this._msg = value; }
        }
        private string _msg; 
        
		public PictureBoxEx()
		{
		
		}
		/// <summary>
		/// Text holds the record OnPaint parses. The first ';' field is also what the link popup
		/// starts.
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text=value;
			}
		}
		
		public int BorderWidth
		{
			get{ return this.valBorderWidth; }
			set{ this.valBorderWidth=value; }
		}
		private Color valBorderColor=Color.Red;
		public Color BorderColor
		{
			get{ return this.valBorderColor; }
			set{ this.valBorderColor=value; }
		}
		/// <summary>
		/// Clicks in the bottom 30 px are split by x into zones: 1-24 for the link, 29-49 for
		/// animation and 51-74 for the message. These match the icons drawn at x 5, 28 and 50. The
		/// bounds are strict, so x=25..28 and x=50 open nothing.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) 
		{ 
		
			base.OnMouseDown(e);
			
			// The link popup opens whatever Text holds, even when no link icon was drawn.
			if((e.X>0 && e.X<25 && e.Y>this.ClientSize.Height-30 && e.Y<this.ClientSize.Height))
			{
					ContextMenuStrip cms = new ContextMenuStrip();
            		cms.AutoClose=true;
					cms.AutoSize=true;
					WarnUC wUC = new WarnUC();
					wUC.text = "Kliknij klaiwsz [OK], aby przejść na stronę producenta z informacją o wybranym artykule.";
					wUC.title = "Link www";
					wUC.icon = Application.StartupPath.ToString()+"\\Grafika\\www_icon.png";
					// WarnUC must contain a control keyed "okButton". Otherwise the indexer gives
					// null and subscribing throws.
					wUC.Controls["okButton"].Click += new System.EventHandler(this.openWWWToolTip_Click);	
					wUC.Leave += new System.EventHandler(this.closeToolTip_Leave);
					
					// The user control is hosted as a menu item. The strip closes itself through
					// AutoClose, and the OK handlers close it explicitly.
					ToolStripControlHost hostedControl = new ToolStripControlHost(wUC);
					cms.Items.Add(hostedControl);
            		cms.Show(this,e.Location); 
			
			}
			
			// This zone works only when msg passes the same test that draws its icon.
			if(this.msg!="" && this.msg!="Null") 
			{
				if((e.X>50 && e.X<75 && e.Y<this.ClientSize.Height && e.Y>this.ClientSize.Height-30))
				{
					ContextMenuStrip cms = new ContextMenuStrip();
            		cms.AutoClose=true;
					cms.AutoSize=true;
					WarnUC wUC = new WarnUC();
					wUC.title = "Dodatkowe uwagi montażowe";
					wUC.icon = Application.StartupPath.ToString()+"\\Grafika\\msg_icon.png";
					wUC.text = msg;
					wUC.Controls["okButton"].Click += new System.EventHandler(this.closeToolTip_Click);		
					wUC.Leave += new System.EventHandler(this.closeToolTip_Leave);
					
					ToolStripControlHost hostedControl = new ToolStripControlHost(wUC);
					cms.Items.Add(hostedControl);
            		cms.Show(this,e.Location);
					
			}
			}
			
			// The animation popup opens only when anim is "True", as its icon is drawn only then.
			if(anim=="True" && (e.X>28 && e.X<50 && e.Y<this.ClientSize.Height && e.Y>this.ClientSize.Height-30))
			{
					ContextMenuStrip cms = new ContextMenuStrip();
            		cms.AutoClose=true;
					cms.AutoSize=true;
                    WarnUC wUC = new WarnUC();
                    wUC.text = "Wskazany artykuł posiada skonfigurowaną kinematykę otwierania i jest gotowy do tworzenia animacji.";
                    wUC.title = "Animacja";
                    wUC.icon = Application.StartupPath.ToString()+"\\Grafika\\anim_icon.png";
					wUC.Controls["okButton"].Click += new System.EventHandler(this.closeToolTip_Click);	
					wUC.Leave += new System.EventHandler(this.closeToolTip_Leave);
					
					ToolStripControlHost hostedControl = new ToolStripControlHost(wUC);
					cms.Items.Add(hostedControl);
            		cms.Show(this,e.Location); 

			
			}
		}
		/// <summary>
		/// Repaints the grandparent and this control once the popup content loses focus. Both
		/// parents must exist.
		/// </summary>
		private void closeToolTip_Leave(object sender, EventArgs e) 
		{ 
			this.Parent.Parent.Refresh();
			this.Refresh();
		}
		/// <summary>
		/// The casts expect the sender to be the OK button, its parent the WarnUC and that
		/// control's parent the ContextMenuStrip.
		/// </summary>
		private void openWWWToolTip_Click(object sender, EventArgs e) 
		{
			Button b = (Button)sender;
			ContextMenuStrip cm = (ContextMenuStrip)b.Parent.Parent;
			// The form's TopMost flag is cleared before the process starts.
			this.FindForm().TopMost=false;
			// Empty entries are dropped, so an empty Text starts nothing and only the menu closes.
			string[] pom = Text.Split(new string[]{";"} , StringSplitOptions.RemoveEmptyEntries);
			if(pom.Length>0) System.Diagnostics.Process.Start(pom[0]);
			cm.Close();
			this.Parent.Refresh();
		}
		/// <summary>
		/// Walks the same button, control, strip chain as the link handler, without starting
		/// anything.
		/// </summary>
		private void closeToolTip_Click(object sender, EventArgs e) 
		{ 
			Button b = (Button)sender;
			ContextMenuStrip cm = (ContextMenuStrip)b.Parent.Parent;
			cm.Close();
			this.Parent.Refresh();
		}
		protected override void OnPaint(PaintEventArgs pe) 
		{ 
				base.OnPaint(pe);
				
			if(Text.Contains("http://"))
			{
				string[] separators = {";"};
				// Needs at least three fields. Field 1 is the title, and field 2 is the price
				// text. An empty title makes Substring(-1) throw.
				string[] pom = Text.Split(separators, StringSplitOptions.None);
				string name=pom[0];
				string cname=pom[1];
				string price=pom[2];
				string cname_black=cname;//wyrownanie spacja - niestety w casy istnieja nazwy z _ ktore znikaja, taka opcja wyrownac mi palnetami wtedy
				// A trailing underscore is trimmed, so "Cab_" is shown as "Cab".
				if(cname.Substring(cname.Length-1)=="_") 
				{
					cname_black=cname.Substring(0,cname.Length-1);
				}	
					
				// This pen is never drawn with and is only disposed in finally.
				System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Red);
				
				try
				{
					Rectangle rect = new Rectangle(5,5,this.Size.Width-12,4);
					SolidBrush brush_belka1 = new SolidBrush(Color.FromArgb(199,199,199));
					using (brush_belka1) pe.Graphics.FillRectangle(brush_belka1, rect);
					
					Rectangle rect1 = new Rectangle(5,40,160,60);
					Color cl= Color.FromArgb(31,26,23);
					SolidBrush brush1 = new SolidBrush(cl);
					// The price text wraps inside the 160x60 rectangle.
					using (brush1) using (Font font = new Font("Arial",8,FontStyle.Bold)) pe.Graphics.DrawString(price,font,brush1,rect1);//wartość			
							
					Color cl1= Color.FromArgb(79,173,185);
					SolidBrush brush2 = new SolidBrush(cl1);
					using (brush2) using (Font font = new Font("Arial",12,FontStyle.Bold)) pe.Graphics.DrawString(cname_black,font,brush2,new PointF(5,15));//center
					
					
					Rectangle rect2 = new Rectangle(0,this.Size.Height-18,90,18);
					SolidBrush brush3 = new SolidBrush(Color.FromArgb(100,100,100)); brush3.Dispose();
					
					//OBSLUGA POWIAZAN
					string img_path;
					// A missing or bad link image is ignored. The animation and message images
					// below are loaded outside any catch, so failures there propagate from
					// OnPaint.
					try
					{
						img_path=Application.StartupPath.ToString()+"\\Grafika\\www.png";
    					// Disposing after each draw releases the file, at the cost of loading it
    					// again on every paint.
    					using (Image imgx = Image.FromFile(img_path))
					
						pe.Graphics.DrawImage(imgx, new PointF(5,this.Size.Height-28));
					}catch(Exception ex){}
					if(anim=="True") 
					{
						//ikonka animacji
						img_path=Application.StartupPath.ToString()+"\\Grafika\\anim.png";
    					using (Image imgx = Image.FromFile(img_path))
						pe.Graphics.DrawImage(imgx, new PointF(28,this.Size.Height-28));
					}
					if(this.msg!="" && this.msg!="Null") 
					{
						//ikonka MSGA wyrozniajacego
						img_path=Application.StartupPath.ToString()+"\\Grafika\\msg.png";
    					using (Image imgx = Image.FromFile(img_path))
						pe.Graphics.DrawImage(imgx, new PointF(50,this.Size.Height-28));
					}
					
				}
				
				finally
				{
				   if(p!=null) p.Dispose();			
				}
			
			}
			else
			{
				if(Text.Contains("nothing://"))
				{
					Rectangle rect = new Rectangle(5,5,this.Size.Width-12,4);
					Rectangle rect1 = new Rectangle(5,15,this.Size.Width-100,this.Size.Height-30);					
					SolidBrush brush_belka1 = new SolidBrush(Color.FromArgb(199,199,199));
					using (brush_belka1) pe.Graphics.FillRectangle(brush_belka1, rect);
					
							
					Color cl1= Color.FromArgb(79,173,185);
					SolidBrush brush2 = new SolidBrush(cl1);
					// The prefix is removed, and the rest wraps inside a box 100 px narrower and
					// 30 px shorter than the control.
					using (brush2) using (Font font = new Font("Arial",12,FontStyle.Bold)) pe.Graphics.DrawString(Text.Replace("nothing://",""),font,brush2,rect1);//center
				
				}else
				{		
					// Plain text is drawn 18 px above the bottom with no wrapping.
					using (Font font = new Font("Arial",8)) pe.Graphics.DrawString(Text,font,Brushes.Black,new PointF(5,this.Size.Height-18));
				}
			}
			
		    // Drawn after all content so nothing covers the frame.
		    ControlPaint.DrawBorder(pe.Graphics, this.ClientRectangle, BorderColor, valBorderWidth, ButtonBorderStyle.Solid, BorderColor, valBorderWidth, ButtonBorderStyle.Solid, BorderColor, valBorderWidth, ButtonBorderStyle.Solid,  BorderColor, valBorderWidth, ButtonBorderStyle.Solid);
		
		}
	
		  
	
	}

}
