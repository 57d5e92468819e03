/*
 * Steps through the features found by IFeatureClass.Search, one Next call per feature.
 */
namespace NorteZa.Carto
{
	public interface IFeatureCursor
	{
		IFeature Next();	//循环得到每一个要素

		void Flush();	//刷新
	}
}
