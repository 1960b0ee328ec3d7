/*
 * A generic list of OutlookBarButton items that adds nothing to List beyond its own type name.
 */
using System.Collections.Generic;


namespace libCore.Forms.OutlookBar
{
    /// <summary>
    /// Collection of buttons
    /// </summary>
    public class OutlookButtonCollection : List<OutlookBarButton>
    {
        #region [-- Methods --]

        public OutlookButtonCollection() : base()
        {
        }

        #endregion [-- Methods --]
    }
}
