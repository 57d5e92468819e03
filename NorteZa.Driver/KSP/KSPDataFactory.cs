/*
 * Opens KSP layers stored under one folder. The constructor keeps the folder path with a trailing
 * backslash, and Open appends the layer name, calls VC.KWG_KSPLAYER_OPEN and wraps the returned
 * int handle.
 */
using System.Text;
using NorteZa.Carto;
using NorteZa.Base;
using System.Windows.Forms;
using System.IO;

namespace NorteZa.Driver.KSP
{
    public class KSPDataFactory: IDataFactory
    {
        private string _Path;
        public KSPDataFactory(string Path)
        {
            _Path = Path;
            // For example, "C:\maps" becomes "C:\maps\". An empty Path makes Substring throw.
            if (_Path.Substring(_Path.Length - 1, 1) != "\\")
            {
                _Path += "\\";
            }
        }
        #region IDataFactory 成员

        IClass IDataFactory.Open(string Name, bool edit)
        {
            int fp = VC.KWG_KSPLAYER_OPEN(new StringBuilder(_Path + Name), edit);
            IFeatureClass result = new KSPFeatureClassClass(fp, false);
            return result;
        }
        #endregion
    }
}
