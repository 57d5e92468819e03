/*
 * Declares a map layer over feature data. Besides the ILayer members, it exposes the layer's
 * geometry type, its render object and a coordinate system. It also holds label settings (field
 * index, font size, visible scale range, arrangement, level and whether duplicate labels are
 * allowed) and the width and color of each line-style symbol, chosen by symbol index.
 * FeatureLayerRenderType names the render kinds that IFeatureLayerRender.RenderType reports.
 */
using NorteZa.Geometry;
using System.Drawing;
using NorteZa.CoordinateSystem;
namespace NorteZa.Carto
{
	//要素类型
	public enum FeatureLayerRenderType
	{
		NullRender = 0,
		SimpleLayerRender = 1,
		GroupLayerRender = 2
	}

	public enum LabelArrangementType
	{
		SpaceReturn = 0,
		/// <summary>
		/// Split and Along take 1 and 2 implicitly, following SpaceReturn = 0.
		/// </summary>
		Split,
		Along
	}

	//地物层的接口
	public interface IFeatureLayer : ILayer
	{
		//地物层对应的地物类型
		GeometryType GeometryType
		{
			get;
		}

		//属性
		IFeatureLayerRender Render
		{
			get;
		}

		int LableFieldIndex
		{
			get;
			set;
		}


		int LabelFontSize
		{
			set;
			get;
		}

		bool FeatureLayerAuto
		{
			get;
			set;
		}

		bool FeatureLayerIsAllowSameLabel
		{
			get;
			set;
		}

		double MaxLabelVisibleScale
		{
			get;
			set;
		}

		double MinLabelVisibleScale
		{
			set;
			get;
		}

		bool SplitLabel
		{
			get;
			set;
		}

		LabelArrangementType LabelArrangementType
		{
			get;
			set;
		}

		int GetFeatureStyleLineStyleSymbolCount
		{
			get;
		}

		void SetFeatureStyleLineStyleSymbolWidth(int nSymbol, int width);

		int GetFeatureStyleLineStyleSymbolWidth(int nSymbol);

		void SetFeatureStyleLineStyleSymbolColor(int nSymbol, Color color);

		Color GetFeatureStyleLineStyleSymbolColor(int nSymbol);
		ICoordinateSystem CoordinateSystem
		{
			get;
			set;
		}
		int LabelLevel
		{
			get;
			set;
		}
	}
}
