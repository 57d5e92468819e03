/*
 * Raster layer, an ILayer to which raster bands are added.
 */
namespace NorteZa.Carto
{
	public interface IRasterLayer:ILayer
	{
		//增加波段
		void AddRasterBand(IRasterBand band);
	}
}
