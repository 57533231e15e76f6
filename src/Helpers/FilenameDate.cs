/*
 * Plain holder pairing a file name with a modification date through two read-write properties,
 * with no behaviour of its own.
 */
using System;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    class FilenameDate
    {
        private string _filename;
        private DateTime _datetime;
        public string filename { get { return _filename; } set { _filename=value; }}
        public DateTime modifiedDate { get { return _datetime;  } set {  _datetime = value; } }

        public FilenameDate() { }

    }
}
