/*
 * Adds a geometry, a buffer, a coordinate system and a QueryType to the query filter. QueryType
 * gives the buffer in screen pixels or meters.
 */
using System;
using NorteZa.Geometry;
using NorteZa.CoordinateSystem;

namespace NorteZa.Carto
{
	//查询类型
	public enum QueryType
	{
		//按屏幕象素
		Pixel =0,
		//以米为单位
		Meter =1
	}
	//空间查询条件的接口类
	public interface ISpatialFilter :IQueryFilter
	{
		IGeometry Geometry
		{
			get;
			set;
		}

		double Buffer
		{
			get;
			set;
		}
		QueryType QType
		{
			get;
			set;
		}

		ICoordinateSystem cd
		{
			get;
			set;
		}
	}
}
