/*
 * A query filter holds its where clause in a StringBuilder, and FilterType separates plain filters
 * from spatial ones.
 */
using System;
using System.Text;

namespace NorteZa.Carto
{
	//查询条件类型
	public enum FilterType
	{
		NotType = 0,
		QueryFilter = 1,
		SpatialFilter = 2
	}

	public interface IQueryFilter
	{
		StringBuilder WhereClause
		{
			get;
			set;
		}

		FilterType Type
		{
			get;
		}

	}
}
