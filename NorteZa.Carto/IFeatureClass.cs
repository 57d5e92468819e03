/*
 * Feature table contract that adds a geometry type and fields to IClass, creates and deletes
 * features, and runs filtered searches.
 */
using NorteZa.Geometry;
namespace NorteZa.Carto
{
	//要素类的接口
	public interface IFeatureClass : IClass
	{
		//表对应的地物类型
		GeometryType GeometryType
		{
			get;
		}

		//表的字段
		IFields Fields
		{
			get;
		}

		//返回一个要素对象，以便增加或删除此物体
		IFeature CreateFeature();

		//查询新的地理数据
		IFeatureCursor Search(IQueryFilter Filter);

		//从数据库中删除该要素
		void DeleteFeature(IFeature obj);
	}
}
