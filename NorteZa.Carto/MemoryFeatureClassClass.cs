/*
 * Describes a feature table kept in memory and turns its column list into flat values. These are a
 * geometry code, a string of one-letter type codes, a comma-joined name list, and one length and
 * one decimal count per column. The constructor only stores its inputs. GetCreateInfo must run
 * before the _VC fields hold anything, and it reads _GeometryType and CreateFields as the
 * constructor set them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
	public class MemoryFeatureClassClass:FeatureClassClass
	{
		#region 

		public MemoryFeatureClassClass(string Name,int MaxRecs,GeometryType GeoType,List<MemoryFeatureClassField> Fields)
		{
			// The data source is empty, so RemoveAtLayer's DataSource + Name key for a layer over
			// this class is the name alone.
			_DataSource = "";
			_Type = ClassType.MemoryFeatureClass;
			_GeometryType=GeoType;
			_Name=Name;
			_FileType="memory";
			CreateFields=Fields;
			CreateMaxRecs=MaxRecs;
		}
		#endregion
		#region
		protected internal List<MemoryFeatureClassField> CreateFields;
		protected internal int CreateMaxRecs;

		protected internal void GetCreateInfo()
		{
			_VCGeoType=GetVCGeoType();
			// 255 is only the starting capacity; the StringBuilder grows past it.
			_VCFieldsType=new StringBuilder (255);
			_VCFieldName=new StringBuilder(255);
			_VCFieldLength=new int[CreateFields.Count];
			_VCFieldDecimals=new int[CreateFields.Count];
			// Example: ID (Int, length 10) and NAME (String, length 20) give codes "NC", names
			// "ID,NAME", lengths [4, 20] and decimals [0, 0]. An empty list gives empty strings
			// and zero-length arrays, and a null list throws.
			for(int i=0;i<CreateFields.Count;i++)
			{
				_VCFieldsType.Append(GetVCFieldsType(CreateFields[i]));
				// Only the names are comma-separated; the type codes are one character each,
				// joined with no separator.
				if(i==0)
				{
					_VCFieldName.Append(GetVCFieldName(CreateFields[i]));
				}
				else
				{
					_VCFieldName.Append("," +GetVCFieldName(CreateFields[i]));
				}
				_VCFieldLength[i]=GetVCFieldLength(CreateFields[i]);
				_VCFieldDecimals[i]=GetVCFieldDecimals(CreateFields[i]);
			}
		}
		protected internal int _VCGeoType;
		protected internal StringBuilder _VCFieldsType;
		protected internal StringBuilder _VCFieldName;
		protected internal int[] _VCFieldLength;
		protected internal int[] _VCFieldDecimals;
		protected internal int GetVCGeoType()
		{
			// Geometry types other than the four below return -1.
			int VCGeoType=-1;
			
			switch (_GeometryType)
			{
				case GeometryType.MultiPoint:
					VCGeoType=8;
					break;
				case GeometryType.Point:
					VCGeoType=1;
					break;
				case GeometryType.Polygon:
					VCGeoType = 5;
					break;
				case GeometryType.Polyline:
					VCGeoType = 3;
					break;
			}
				
			return VCGeoType;
		}
		protected internal string GetVCFieldsType(MemoryFeatureClassField fd)
		{
			// Values outside the four enum members give an empty code.
			string VCFieldsType="";
			switch(fd.FieldType)
			{
				case MemoryFeatureClassFieldType .Double:
					VCFieldsType="D";
					break;
				case MemoryFeatureClassFieldType .Float :
					VCFieldsType ="F";
					break;
				case MemoryFeatureClassFieldType .Int :
					VCFieldsType="N";
					break;
				case MemoryFeatureClassFieldType .String :
					VCFieldsType="C";
					break;
			}
			return VCFieldsType;
		}
		protected internal string GetVCFieldName(MemoryFeatureClassField fd)
		{
			return fd.FieldName ;
		}
		protected internal int GetVCFieldLength(MemoryFeatureClassField fd)
		{
			int VCFieldLength;
			// Int columns always get length 4, whatever FieldLength says.
			if(fd.FieldType==MemoryFeatureClassFieldType.Int)
			{
				VCFieldLength=4;
			}
			else
			{
				VCFieldLength=fd.FieldLength;
			}
			return VCFieldLength;
		}
		

		protected internal int GetVCFieldDecimals(MemoryFeatureClassField fd)
		{
			// Double and Float keep the caller's FieldDecimals, Int and String force 0, and any
			// other value gives -1.
			int VCFieldDecimals=-1;
			switch(fd.FieldType)
			{
				case MemoryFeatureClassFieldType .Double :
					VCFieldDecimals=fd.FieldDecimals;
					break;
				case MemoryFeatureClassFieldType .Float :
					VCFieldDecimals=fd.FieldDecimals;
					break;
				case MemoryFeatureClassFieldType .Int :
					VCFieldDecimals=0;
					break;
				case MemoryFeatureClassFieldType .String :
					VCFieldDecimals=0;
					break;
			}
			return (VCFieldDecimals);
		}
		#endregion
	}
}
