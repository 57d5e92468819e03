/*
 * Wraps an OGR handle from OgrDataFactory.Open in FeatureClassClass and implements
 * IOgrFeatureClass.
 */
using NorteZa.Base;
using NorteZa.Carto;
using System.Windows;
using System.Windows.Forms;

namespace NorteZa.Driver.Ogr
{
    class OgrFeatureClassClass : FeatureClassClass, IOgrFeatureClass
    {
        public OgrFeatureClassClass(int InPtr, bool Used) : base(InPtr, Used) { }
      
        /// <summary>
        /// Returns false for any FileNameNoExt, null included, without reading it.
        /// </summary>
        public bool CopyTo(string FileNameNoExt)
        {
            return false;
        }
    }
}
