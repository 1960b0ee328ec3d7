/*
 * Thin horizontal bar painted in the owning NavigateBar's colors: a gradient background, a
 * centered row of small embossed dots, and a border. It shows a north-south resize cursor, and all
 * of its drawing happens in OnPaintBackground.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PRIRONOR.WindowsUI.NavigationPane
{
	internal class NavigateBarSplitter : Panel
	{
		
		public NavigateBarSplitter(NavigateBar tNavigateBar)
		{
			navigateBar = tNavigateBar;
			this.Height = 6;
			this.Width = 120;

			this.Cursor = Cursors.SizeNS;
			// Double buffering with user painting avoids flicker; ResizeRedraw and the Invalidate
			// in OnResize make the dots re-center after a size change.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		private NavigateBar navigateBar = null;

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);

			this.Invalidate();
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// With no owning bar there are no colors, so only the base background is drawn.
			if (navigateBar == null) return;

			Rectangle clientRectangle = this.ClientRectangle;

			Brush brush = new SolidBrush(navigateBar.NavigateBarColorTable.BorderColor);

			Brush lightBrush = new SolidBrush(navigateBar.NavigateBarColorTable.SeparatorLight);

			NavigateBarHelper.PaintGradientControl(
				this,
				e.Graphics,
				navigateBar.NavigateBarColorTable.SeparatorLight,
				navigateBar.NavigateBarColorTable.SeparatorDark,
				navigateBar.NavigateBarColorTable.PaintAngle);

			int offset = 4;

			int rectangleRad = 2;

			// Centers the row of dots: 5 points with offset 4 span 25 pixels, so a 120-wide
			// splitter starts at (120 - 25) / 2 = 47.
			int x = (clientRectangle.Width - (splitterPointCount * offset + splitterPointCount)) / 2;

			int y = (clientRectangle.Height - 1) / 2;

			for (int i = 0; i < splitterPointCount; i++)
			{
				e.Graphics.FillRectangle(brush, x, y, rectangleRad, rectangleRad);

				e.Graphics.FillRectangle(lightBrush, x + 1, y + 1, rectangleRad, rectangleRad);

				e.Graphics.FillRectangle(SystemBrushes.GrayText, x + 1, y, rectangleRad, rectangleRad);

				x += offset + 1;
			}

			brush.Dispose();

			lightBrush.Dispose();

			// One pixel narrower keeps DrawRectangle's right edge inside the client area.
			clientRectangle.Width -= 1;

			using (Pen pen = new Pen(navigateBar.NavigateBarColorTable.BorderColor))
				e.Graphics.DrawRectangle(pen, clientRectangle);
		}

		private int splitterPointCount = 5;
	}
}
