/*
 * A map layer that shows raster bands; it adds each band's file and scale range to the engine
 * under this layer's activation.
 */
using System.Text;

namespace NorteZa.Carto
{
    public class RasterLayerClass : LayerClass, IRasterLayer
    {
        #region 变量
        protected internal IRasterBand _band;
        #endregion

        public RasterLayerClass(string Name, string Caption, IRasterBand band)
        {
            // A null band leaves the layer with no type, name or caption set.
            if (band == null)
            {
                return;
            }
            this._band = band;
            this._Type = LayerType.RasterLayer;
            this._Name = Name;
            this._Caption = Caption;
        }

        #region IRasterLayer 成员

        void IRasterLayer.AddRasterBand(IRasterBand band)
        {
            VCToNetUpgrade.ActivateMap(_Map);
            VCToNetUpgrade.ActivateLayer(this);
            // The band must be a RasterBandClass, since its file location is read directly; any
            // other IRasterBand throws InvalidCastException.
            RasterBandClass rbc = (RasterBandClass)band;
            // The band's file path goes to the engine with its minimum and maximum display scales.
            VC.AddRasterBand(new StringBuilder(rbc._FileLocation), rbc.MinScale, rbc.MaxScale);
        }
        #endregion
    }
}
