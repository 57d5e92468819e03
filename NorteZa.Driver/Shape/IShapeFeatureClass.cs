/*
 * Shape counterpart of IOgrFeatureClass: an IFeatureClass with CopyTo by extensionless name.
 */
using NorteZa.Carto;
using System.Windows;
using System.Windows.Forms;

namespace NorteZa.Driver.Shape
{
    public interface IShapeFeatureClass : IFeatureClass
    {
        bool CopyTo(string FileNameNoExt);
    }
}
