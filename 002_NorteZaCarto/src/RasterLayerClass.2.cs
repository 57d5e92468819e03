using NorteZa.Base;

namespace NorteZa.Carto
{
    public class RasterLayerClass : LayerClass ,IRasterLayer
    {
        protected internal IRasterBand _band;

        /// <summary>
        /// Name and Caption are accepted but never stored; a null band leaves _band null.
        /// </summary>
        public RasterLayerClass(string Name, string Caption, IRasterBand band)
        {
            if (band == null) return;
            _band = band;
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
