/*
 * An Exception that also carries a group name and a numeric error code, both set by its only
 * constructor; TranslationGroup, for example, throws it with group "CORE:TG" and code 1000.
 */
using System;
using System.Windows.Forms;

namespace libCore.Exceptions
{
    public class BaseCoreException:Exception
    {


        private int _error_code = 0;
        private string _group_name = "";
        public int ErrorCode
        {
            get { return _error_code; }
        }
        public string GroupName
        {
            get { return _group_name; }
        }

        public BaseCoreException(string message, string groupName, int errorCode)
            : base(message)
        {
            _error_code = errorCode;
            _group_name = groupName;
        }

    }
}
