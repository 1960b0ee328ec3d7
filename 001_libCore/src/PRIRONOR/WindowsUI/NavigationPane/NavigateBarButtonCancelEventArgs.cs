/*
 * Event data for a navigation button change: the button about to be selected and the one selected
 * before it.
 */
using System.ComponentModel;

namespace PRIRONOR.WindowsUI.NavigationPane
{
    public class NavigateBarButtonCancelEventArgs : CancelEventArgs
    {
        private NavigateBarButton selected;
        private NavigateBarButton previousSelected;

        public NavigateBarButton Selected
        {
            get { return selected; }
        }

        public NavigateBarButton PreviousSelected
        {
            get { return previousSelected; }
        }

        public NavigateBarButtonCancelEventArgs(NavigateBarButton tSelected, NavigateBarButton tPreviousSelected)
            : base()
        {
            selected = tSelected;
            previousSelected = tPreviousSelected;
            // Cancel starts false, so the change goes ahead unless a handler sets it to true.
            this.Cancel = false;
        }
    }
}
