/*
 * Draws a thin caption strip docked above the navigation pane: a gradient background, the caption
 * text and a one-pixel border, with colors from the owning NavigateBar's color table. Setting
 * Caption or NavigateBar, and each resize, invalidates the strip so it is repainted. All drawing
 * happens in OnPaintBackground, which calls the private painter. NavigateBar must be set before
 * the first paint, because the painter reads its colors and its RightToLeft setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PRIRONOR.WindowsUI.NavigationPane
{
    /// <summary>
    /// Internal control which represents the little description above navigation pane.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.ComponentModel.Browsable(false)]
    internal class NavigateBarCaptionDescription : UserControl
    {
        #region [-- Properties --]

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                this.Invalidate();
            }
        }

        internal NavigateBar NavigateBar
        {
            get { return navigateBar; }
            set
            {
                navigateBar = value;
                this.Invalidate();
            }
        }

        #endregion


        #region [-- Private members --]

        private string caption = "";
        private NavigateBar navigateBar = null;

        #endregion


        #region [-- Protected methods --]

        /// <summary>
        /// Raises the <see cref="Control.Resize"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            // The gradient is drawn across the whole client area, so a size change needs a full
            // repaint.
            this.Invalidate();
            base.OnResize(e);
        }

        /// <summary>
        /// Raises the PaintBackground event.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaintThisControl(e.Graphics);
        }

        #endregion


        #region [-- Ctor --]

        public NavigateBarCaptionDescription()
        {
            this.Height = 20;
            this.Dock = DockStyle.Top;
            this.TabStop = false;

            // With UserPaint and AllPaintingInWmPaint, background and content are both painted
            // during WM_PAINT. Double buffering keeps the gradient from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        #endregion


        #region [-- Private methods --]

        private void PaintThisControl(Graphics g)
        {
            // BACKGROUND
            NavigateBarHelper.PaintGradientControl(this, g,
                navigateBar.NavigateBarColorTable.CaptionDescBegin,
                navigateBar.NavigateBarColorTable.CaptionDescEnd,
                navigateBar.NavigateBarColorTable.PaintAngle);

            // Width is measured with the dialog font, but the text is drawn with an 8-point font
            // of the same name. In right-to-left mode the text is right-aligned with an 8-pixel
            // margin: a 200-pixel strip and a 60-pixel string give x = 132. Otherwise x is 8. The
            // top is centred on the dialog font height, e.g. (20 - 13) / 2 = 3 with integer
            // division.
            int strSize = (int)g.MeasureString(Caption, SystemFonts.DialogFont).Width;
            Font font = new Font(SystemFonts.DialogFont.Name, 8, FontStyle.Regular);
            Brush brush = new SolidBrush(navigateBar.NavigateBarColorTable.TextColor);
            g.DrawString(Caption,
                font,
                brush,
                (this.NavigateBar.RightToLeft == System.Windows.Forms.RightToLeft.Yes) ? this.Width - strSize - 8 : 8,
                (this.Height - SystemFonts.DialogFont.Height) / 2);
            font.Dispose();
            brush.Dispose();


            // BORDER
            Pen pen = new Pen(navigateBar.NavigateBarColorTable.BorderColor);
            // The rectangle is one pixel smaller than the control because DrawRectangle covers
            // width + 1 pixels, so the right and bottom edges stay visible.
            g.DrawRectangle(
                pen,
                new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            pen.Dispose();
        }

        #endregion

    }
}
