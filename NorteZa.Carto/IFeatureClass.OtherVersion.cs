using NorteZa.Geometry;

namespace NorteZa.Carto
{
	/// <summary>
	/// 要素类的接口描述
	/// </summary>
	public interface IFeatureClass:IClass
	{
		/// <summary>
		/// 几何类型
		/// </summary>
		GeometryType GeometryType { get; }
		/// <summary>
		/// 字段集
		/// </summary>
		IFields Fields { get; }

		/// <summary>
		/// 创建一个要素
		/// </summary>
		/// <returns>返回要素对象</returns>
		IFeature CreateFeature();
		/// <summary>
		/// 查找要素
		/// </summary>
		/// <param name="Filter">过滤信息</param>
		/// <returns>查找要素游标</returns>
		IFeatureCursor Search(IQueryFilter Filter);
		/// <summary>
		/// 删除要素
		/// </summary>
		/// <param name="obj">要素对象</param>
		void DeleteFeature(IFeature obj);

	};

	
}
