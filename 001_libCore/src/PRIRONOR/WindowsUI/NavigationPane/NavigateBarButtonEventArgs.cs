/*
 * Event data carrying a single NavigateBarButton. The constructor throws NullReferenceException
 * for null, so handlers can read NavigateBarButton without checking it for null.
 */
using System;

namespace PRIRONOR.WindowsUI.NavigationPane
{
    public sealed class NavigateBarButtonEventArgs : EventArgs
    {
        private NavigateBarButton navigateBarButton;
        public NavigateBarButton NavigateBarButton
        {
            get
            {
                return navigateBarButton;
            }
        }

        public NavigateBarButtonEventArgs(NavigateBarButton tNavigateBarButton)
        {
            if (tNavigateBarButton == null) throw new NullReferenceException("Cannot null tNavigateBarButton");
            this.navigateBarButton = tNavigateBarButton; ;
        }
    }
}
