/*
 * Indexed field list with a count and a lookup from field name to index.
 */
using System;

namespace NorteZa.Carto
{
	public  interface IFields
	{
		IField GetField(int Index);
		int FieldCount
		{
			get;
		}
		int FindField(string Name);
	}
}
