namespace NorteZa.Driver.Shape
{
    using NorteZa.Carto;
    using NorteZa.Geometry;

    /// <summary>
    /// ShapeDataFactory is DataFactory used to ShapeFeatureClass
    /// </summary>
    public class ShapeDataFactory : IDataFactory
    {
        private string _Path;

        public ShapeDataFactory(string Path)
        {
            _Path = Path;
            // Ensures a leading backslash, so "data" becomes "\data"; an empty Path throws.
            if (_Path.Substring(0, 1) != "\\")
            {
                _Path = "\\" + _Path;
            }
        }

        #region IDataFactory Members

        /// <summary>
        /// Callable only through IDataFactory; the geometry type is left unset until the layer is
        /// added to a map.
        /// </summary>
        IClass IDataFactory.Open(string Name)
        {
            //Open Feature Class
            IFeatureClass Result = new ShapeFeatureClassClass(_Path, Name, GeometryType.NotGeometry);
            return Result;
        }

        #endregion
    }
}
