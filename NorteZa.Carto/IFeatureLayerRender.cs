using NorteZa.Style;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
	//要素层渲染类型接口
	public interface IFeatureLayerRender
	{
		//地物层对象属性
		IFeatureLayer Layer
		{
			// IFeatureLayerSimpleRender and IFeatureLayerGroupRender extend this interface with
			// their styles.
			get;
		}

		//类型属性
		FeatureLayerRenderType RenderType
		{
			get;
		}

		//显示地物层内的地物
		//渲染由对象为简单型
		bool ToSimpleRender();

		//显示地物层内的地物
		//渲染由对象为多状型
		bool ToGroupRender(string FieldName);
	}
}
