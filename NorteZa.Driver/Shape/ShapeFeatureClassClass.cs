/*
 * Sets up a feature class for one shapefile by giving its folder path a trailing backslash and
 * storing the name without its last four characters.
 */
namespace NorteZa.Driver.Shape
{
    using NorteZa.Carto;
    using NorteZa.Geometry;

    /// <summary>
    /// ShapeFeatureClassClass
    /// </summary>
    internal class ShapeFeatureClassClass : FeatureClassClass
    {
        public ShapeFeatureClassClass(string DataSource, string Name, GeometryType GeometryType)
        {
            _DataSource = DataSource;
            _Type = ClassType.FeatureClass;
            // A path such as "\data" becomes "\data\", while "\data\" stays unchanged.
            if (_DataSource.Substring(_DataSource.Length - 1, 1) != "\\")
            {
                _DataSource += "\\";
            }
            _GeometryType = GeometryType;
            // Trims the extension, so "roads.shp" becomes "roads"; a name shorter than four
            // characters makes Substring throw.
            _Name = Name.Substring(0, Name.Length - 4);
            _FileType = "shp";
        }
    }
}
