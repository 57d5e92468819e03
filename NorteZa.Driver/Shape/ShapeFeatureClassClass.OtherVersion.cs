using NorteZa.Geometry;
using NorteZa.Carto;


namespace NorteZa.Driver.Shape
{
    /// <summary>
    /// Shapefile
    /// </summary>
    internal class ShapeFeatureClassClass : FeatureClassClass
    {
        #region Constructors

        /// <summary>
        /// Creates a featureset based on a shapefile.  
        /// </summary>
        /// <param name="DataSource">The path where the file should be found</param>
        /// <param name="Name">The file name including its four-character extension, without paths or slashes.</param>
        /// <param name="GeometryType">The GeometryType of this featureset.</param>
        public ShapeFeatureClassClass(string DataSource, string Name, NorteZa.Geometry.GeometryType GeometryType): 
            base()
        {
            _DataSource = DataSource;
            _Type = ClassType.FeatureClass;
            // Adds a trailing backslash so the name can be appended directly; an empty DataSource
            // throws.
            if (_DataSource.Substring(_DataSource.Length - 1, 1) != @"\") _DataSource = _DataSource + @"\";
            _GeometryType = GeometryType;
            // Drops the last four characters, so "roads.shp" gives "roads". A name shorter than
            // four characters throws.
            _Name = Name.Substring(0, Name.Length - 4);
            _FileType = "shp";
            
        }
        #endregion
    }
}
