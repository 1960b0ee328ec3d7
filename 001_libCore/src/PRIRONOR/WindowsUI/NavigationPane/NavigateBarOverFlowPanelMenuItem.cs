/*
 * Menu entry that copies a NavigateBarButton's caption and image. When tCheckMenu is set, it
 * becomes a check item whose initial state follows the button's IsDisplayed flag and which toggles
 * on each click.
 */
using System.Windows.Forms;

namespace PRIRONOR.WindowsUI.NavigationPane
{
	class NavigateBarOverFlowPanelMenuItem : ToolStripMenuItem
	{
		public NavigateBarButton NavigateBarButton
		{
			get
			{
				return navigateBarButton;
			}
		}
		public NavigateBarOverFlowPanelMenuItem(NavigateBarButton tNavigateBarButton, bool tCheckMenu)
			: base()
		{
			navigateBarButton = tNavigateBarButton;

			// A null button gives an item with no text or image.
			if (navigateBarButton == null) return;

			this.Text = navigateBarButton.Caption;
			this.Image = navigateBarButton.Image;

			if (tCheckMenu)
			{
				this.CheckOnClick = true;
				this.CheckState = (tNavigateBarButton.IsDisplayed ? CheckState.Checked : CheckState.Unchecked);
			}
		}

		private readonly NavigateBarButton navigateBarButton = null;
	}
}
