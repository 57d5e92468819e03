/*
 * Interface for a data table: its kind, name, data source and file type. ClassType separates plain
 * feature tables from in-memory ones.
 */
using System;

namespace NorteZa.Carto
{
	//表格类型
	public enum ClassType
	{
		NotType = 0,
		FeatureClass = 1,
		MemoryFeatureClass = 2
	}

	//表格接口
	public interface IClass
	{
		//表的类型属性
		ClassType Type
		{
			get;
		}

		//表对象名称
		string Name
		{
			get;
		}
		
		//表对象的数据资源属性
		string DataSource
		{
			get;
		}
		
		//表对象的文件类型属性
		string FileType
		{
			get;
		}
	}

}
