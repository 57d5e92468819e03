/*
 * Extends IFeatureClass with CopyTo, which takes a target name without extension.
 */
using NorteZa.Carto;
using System.Windows;
using System.Windows.Forms;

namespace NorteZa.Driver.Ogr
{
    public interface IOgrFeatureClass : IFeatureClass
    {
        bool CopyTo(string FileNameNoExt);
    }
}
