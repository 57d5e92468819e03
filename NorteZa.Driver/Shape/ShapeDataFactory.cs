using System.IO;

namespace NorteZa.Driver.Shape
{
    /// <summary>
    /// Creates data classes for shapefiles found under a given path.
    /// </summary>
    public class ShapeDataFactory : IDataFactory
    {
        /// <summary>
        /// The path to use to open individual shapefiles.
        /// </summary>
        private string _Path;
        /// <summary>
        /// Creates a new instance of ShapeDataFactory
        /// </summary>
        public ShapeDataFactory(string Path)
        {
            _Path = Path;
            // Makes the stored path always start with a backslash, so "data" becomes "\data". An
            // empty Path throws here, because Substring(0, 1) needs at least one character.
            if (_Path.Substring(0, 1) != @"\") _Path = @"\" + _Path;
        }

        #region IDataFactory Members

        /// <summary>
        /// Returns an instance of a data class based on the file name that doesn't include
        /// any slashes or backslashes.  
        /// </summary>
        /// <param name="Name">The name of the class to open.</param>
        NorteZa.Carto.IClass IDataFactory.Open(string Name)
        {
            // The geometry type is left NotGeometry, since only the folder and file name are known
            // at this point.
            return new ShapeFeatureClassClass(_Path, Name, Geometry.GeometryType.NotGeometry);
        }
        #endregion

   
    }
}
