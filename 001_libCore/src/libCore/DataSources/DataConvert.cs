/*
 * Base for converters that move data from an untyped source object into an untyped destination
 * object; subclasses narrow both through typed properties. Status starts as NotRunYet, and this
 * class changes it only to Error.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace libCore.DataSources
{
    public abstract class DataConvert
    {
        #region variables
        private object destObject = null;
        private object sourceObject = null;
        /// <summary>
        /// destination object
        /// </summary>
        public object DestinationObject
        {
            get { return destObject; }
            set { destObject = value; }
        }
        /// <summary>
        /// source object
        /// </summary>
        public object SourceObject
        {
            get { return sourceObject; }
            set { sourceObject = value; }
        }

        private DataConvertStatus _status = DataConvertStatus.NotRunYet;
        /// <summary>
        /// status of convert operation
        /// </summary>
        public DataConvertStatus Status
        {
            get { return _status; }
        }
        #endregion

        /// <summary>
        /// Subclasses call this first as a precondition check. A null destination, checked first,
        /// or a null source sets Status to Error and throws. When both are set it returns without
        /// touching Status.
        /// </summary>
        public virtual void ConvertData()
        {
            if (destObject == null)
            {
                _status = DataConvertStatus.Error;
                throw new Exception("destination object is null");
            }

            if (sourceObject == null)
            {
                _status = DataConvertStatus.Error;
                throw new Exception("source object is null");
            }
        }
    }
}
