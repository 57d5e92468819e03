using NorteZa.Base;

namespace NorteZa.Carto
{
    public class RasterLayerClass : LayerClass ,IRasterLayer
    {
        protected internal IRasterBand _band;

        /// <summary>
        /// A null band leaves _band null, and type, name and caption unset.
        /// </summary>
        public RasterLayerClass(string Name, string Caption, IRasterBand band)
        {
            if (band == null) return;
            _band = band;
            _Type = LayerType.RasterLayer;
            _Name = Name;
            _Caption = Caption;
        }

        #region IRasterLayer成员

        /// <summary>
        /// Explicit interface member, so it can only be called through an IRasterLayer reference.
        /// </summary>
        void IRasterLayer.AddRasterBand(IRasterBand band)
        {
        }

        #endregion
    }
}
