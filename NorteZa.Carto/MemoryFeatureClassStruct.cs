/*
 * POINTD carries a double X,Y pair for Map's coordinate calls; MemoryFeatureClassField describes
 * one in-memory column.
 */
using System;
namespace NorteZa.Carto
{
	public struct POINTD
	{
		public double X;
		public double Y;
	}
	public enum MemoryFeatureClassFieldType
	{
		Int=0,
		String=1,
		Float=2,
		Double=3
	}
	public struct MemoryFeatureClassField
	{
		public string FieldName;
		public MemoryFeatureClassFieldType FieldType;
		public int FieldLength;
		public int FieldDecimals;
	}
}
