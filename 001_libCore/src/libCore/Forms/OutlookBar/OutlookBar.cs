/*
 * User control that stacks OutlookBarButton rectangles from a band at its bottom edge and hands
 * all drawing to a replaceable IOutlookBarRender. Adding a button recomputes the layout. Painting
 * has the renderer draw the bar and then each button in insertion order.
 */
using System.Windows.Forms;
using System.Drawing;
using libCore.Forms.OutlookBar.Interfaces;

namespace libCore.Forms.OutlookBar
{
    public class OutlookBar : UserControl
    {
        private Size minSizeForGroupControl = new Size(25, 50);

        /// <summary>
        /// Number of button heights the bottom band reserves; it sets where the stack starts, but
        /// every button still gets a rectangle below the previous one.
        /// </summary>
        private int noOfVisibleButtons = 2;

        public int NumberVisibleButton
        {
            get
            {
                return noOfVisibleButtons;
            }

            set
            {
                noOfVisibleButtons = value;
            }
        }

        BaseTableColor _currentTableColor = new BaseTableColor();
        

        public IOutlookBarRender currentRender = null;

        OutlookButtonCollection buttons = new OutlookButtonCollection();

        public OutlookBar():base()
        {
            this.BorderStyle = BorderStyle.None;
            this.BackColor = _currentTableColor.BackColor;
            // The default renderer gets the same color table that supplies BackColor, so the
            // drawing matches the background.
            currentRender = new BaseRender(_currentTableColor);
        }

        [System.ComponentModel.Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }
        public IOutlookBarRender Render
        {
            get { return currentRender; }
            set { currentRender = value; }
        }
        public void AddButton(OutlookBarButton button)
        {
            buttons.Add(button);
            // Layout is recomputed only here, so button rectangles use the control size at the
            // moment a button is added.
            RecalculateObject();
        }

        private void RecalculateObject() 
        {
            // Example: with ButtonHeight 30 and two visible buttons, 60 pixels are reserved; on a
            // 200-high control the buttons sit at y 140 and y 170.
            int offset = currentRender.ButtonHeight * NumberVisibleButton;
            int clientHeight = this.Height;

            Rectangle r = new Rectangle();
            r.Location = new Point(0, (clientHeight)-offset);

            r.Size = new Size(this.Width, offset);

            int index = 0;

            foreach (OutlookBarButton button in buttons)
            {
                button.Rectangle = new Rectangle(
                    new Point(r.Location.X, r.Location.Y+index),
                    new Size(r.Width, currentRender.ButtonHeight));
                index += currentRender.ButtonHeight;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            currentRender.DrawOutlookBar(e);

            foreach (OutlookBarButton button in buttons)
                currentRender.DrawOutlookBarButton(e, button);

        }
    }//koniec klasy
}//koniec namespace
