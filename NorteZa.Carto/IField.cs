using System;

namespace NorteZa.Carto
{
	/// <summary>
	/// Numbering differs from MemoryFeatureClassFieldType (Int is 1 here, 0 there); never cast one
	/// enum to the other.
	/// </summary>
	public enum FieldType
	{
		NotType = 0,	//非类型
		Int = 1,			//整型
		Long = 2,		//长整型
		Double = 3,	//双精度数
		String = 4,	//字符串
		Date = 5,		//日期
		OID = 6,		//对象ID
		Blob = 7,
		Geometry = 8	//几何
	}

	public interface IField
	{
		FieldType Type
		{
			get;
		}

		//字段的名称
		string Name
		{
			get;
		}

	}
}
