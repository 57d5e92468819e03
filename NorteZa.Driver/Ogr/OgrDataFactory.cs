/*
 * Opens OGR layers from one folder the same way as the KSP factory. The path gets a trailing
 * backslash, and Open appends the layer name and wraps the VC.KWG_OGRLAYER_OPEN handle in
 * OgrFeatureClassClass.
 */
using System.Text;
using NorteZa.Carto;
using NorteZa.Base;
using System.Windows.Forms;
using System.IO;

namespace NorteZa.Driver.Ogr
{
    public class OgrDataFactory : IDataFactory
    {
        private string _Path;

        public OgrDataFactory(string Path)
        {
            _Path = Path;
            if (_Path.Substring(_Path.Length - 1, 1) != "\\")
            {
                _Path += "\\";
            }
        }

        #region IDataFactory 成员

        /// <summary>
        /// Ignores both arguments and returns false for every input.
        /// </summary>
        public static bool CopyTo(IFeatureClass fClass, string FileNameNoExt)
        {
            return false;
        }

        IClass IDataFactory.Open(string Name, bool edit)
        {
            int fp = VC.KWG_OGRLAYER_OPEN(new StringBuilder(_Path + Name),edit);
            IFeatureClass result = new OgrFeatureClassClass(fp, false);
            return result;
        }

        /// <summary>
        /// The extension is returned without a leading dot.
        /// </summary>
        public static string GetExt()
        {
            return "dxf";
        }

        #endregion
    }
}
