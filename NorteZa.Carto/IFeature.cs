using System;
using NorteZa.Geometry;
namespace NorteZa.Carto
{
	//单个要素的接口
	public interface IFeature
	{
		//地物表对象
		IFeatureClass Class
		{
			get;
		}

		//要素形状对象
		IGeometry Shape
		{
			// Shape can be read and replaced; GetValue and SetValue address attributes by integer
			// index.
			get;
			set;
		}

		//属性
		//返回属性的值
		object GetValue(int Index);

		//设置属性的值
		void SetValue(int Index, object Value);

		//保存
		void Save();
	}
}
