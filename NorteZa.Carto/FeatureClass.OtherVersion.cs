/*
 * Wraps one record of a vector layer as an editable feature: attribute values sit in a list, and
 * the geometry is rebuilt from VC part and point calls. One constructor reads an existing record
 * by index, and the other makes an empty, unsaved feature. Both go through Ini, which activates
 * the class's map and layer before any VC call. Callers change values with SetValue and Shape,
 * then call Save. Save fills VC's new-record buffer and either updates the record at DataIndex or
 * appends a record and learns its index from the record count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// 要素游标
    /// </summary>
    public interface IFeatureCursor
    {
        /// <summary>
        /// 更新查寻要素集的位置
        /// </summary>
        /// <returns>返回当前位置</returns>
        IFeature Next();
        void Flush();
    }

    /// <summary>
    /// 要素类
    /// </summary>
    internal class FeatureClass : IFeature
    {
        /// <summary>
        /// 要素数据集
        /// </summary>
        private ClassClass _Class;
        /// <summary>
        /// 几何图形
        /// </summary>
        private NorteZa.Geometry.IGeometry _Shape;

        /// <summary>
        /// 记录要素在其中的Index
        /// </summary>
        protected internal int DataIndex;

        /// <summary>
        /// 属性值集
        /// </summary>
        private List<object> listValue;

        /// <summary>
        /// 是否修改过几何图形
        /// </summary>
        private bool _isGeometryUpdate;

        /// <summary>
        /// 统一类构造过程的代码
        /// </summary>
        private void Ini(IFeatureClass Class)
        {
            // The cast throws InvalidCastException unless the class is a ClassClass, whose map and
            // layer are read next.
            _Class = (ClassClass)Class;
            listValue = new List<object>();
            // The VC calls in this type take no map or layer argument, so the activation here
            // decides which layer the constructors read fields and geometry from.
            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);
        }

        /// <summary>
        /// 查询过程通知构造过程：由FeatureCursor的Flush过程调用。在内存中重建这个要素
        /// </summary>
        /// <param name="Class">要素类接口</param>
        /// <param name="DataIndex">数据记录记录</param>
        internal FeatureClass(IFeatureClass Class, int DataIndex)
        {
            Ini(Class);
            this.DataIndex = DataIndex;
            // Selecting the record first makes the value and geometry reads below refer to record
            // DataIndex.
            VC.SelectRecord(DataIndex);
            for (int i = 0; i < Class.Fields.FieldCount; i++)
            {
                // Each value is read as text into a 255-character buffer, so listValue holds
                // strings whatever the field type is.
                System.Text.StringBuilder Value = new System.Text.StringBuilder(255);
                VC.GetValueAsString(i, Value);
                listValue.Add(Value.ToString());
            }
            setGeometry();
            // Cleared after the read, so geometry is rewritten by Save only once Shape has been
            // assigned.
            _isGeometryUpdate = false;
        }

        /// <summary>
        /// 创建要素构造过程(需要与要素类的构造过程相互配合)
        /// </summary>
        internal FeatureClass(IFeatureClass Class)
        {
            Ini(Class);
            // DataIndex -1 marks a feature not yet in the layer, so Save adds a new record instead
            // of updating one; the added record's index then takes its place.
            DataIndex = -1;
            for (int i = 0; i < Class.Fields.FieldCount; i++)
            {
                // Empty strings give every field a value, so Save can call ToString on each entry.
                listValue.Add("");
            }
        }

        /// <summary>
        /// 从MapCore获取指定要素的几何图形
        /// </summary>
        private void setGeometry()
        {
            int numGeometry = 0;
            VC.GetGeometryPartCount(ref numGeometry);
            // A record with zero parts gets a null Shape, which Save later writes back as empty
            // geometry.
            if (numGeometry == 0)//空几何图形
            {
                _Shape = null;
                return;
            }

            //创建一个几何图形
            IGeometry multiObj = null;
            IGeometry[] aObj = null;
            int nLayerType = -1;
            // The layer type, not the record, chooses the geometry kind. The three point variants
            // take only point 0 of part 0 and return at once.
            VC.GetFeatureLayerType(ref nLayerType);
            switch (nLayerType)
            {
                case (int)vcLayerType.Point:
                case (int)vcLayerType.CADPoint:
                case (int)vcLayerType.GoogleKeyholeMarkupLanguagePoint:
                    {
                        IPoint obj = new PointClass();
                        POINTD pt = new POINTD();
                        VC.GetGeometryPoint(0, 0, ref pt);
                        obj.X = pt.X;
                        obj.Y = pt.Y;
                        _Shape = obj;
                        return;
                    }
                case (int)vcLayerType.MultiPoint:
                case (int)vcLayerType.CADMultipoint:
                case (int)vcLayerType.GoogleKeyholeMarkupLanguageMultipoint:
                    {
                        multiObj = new MultiPointClass();
                        // One point object is prepared per part. In the loop below, each
                        // multipoint part contributes only its first point.
                        aObj = new PointClass[numGeometry];
                        for (int i = 0; i < numGeometry; i++)
                        {
                            aObj[i] = new PointClass();
                        }
                        break;
                    }
                case (int)vcLayerType.Polyline:
                case (int)vcLayerType.CADPolyline:
                case (int)vcLayerType.GoogleKeyholeMarkupLanguagePolyline:
                    {
                        multiObj = new PolylineClass();
                        aObj = new PolylineClass[numGeometry];
                        for (int i = 0; i < numGeometry; i++)
                        {
                            aObj[i] = new PolylineClass();
                        }
                        break;
                    }
                case (int)vcLayerType.Polygon:
                case (int)vcLayerType.CADPolygon:
                case (int)vcLayerType.GoogleKeyholeMarkupLanguagePolygon:
                    {
                        multiObj = new PolygonClass();
                        aObj = new PolygonClass[numGeometry];
                        for (int i = 0; i < numGeometry; i++)
                        {
                            aObj[i] = new PolygonClass();
                        }
                        break;
                    }
            }

            IGeometryCollection pGC = (IGeometryCollection)multiObj;

            for (int i = 0; i < numGeometry; i++)
            {
                int numPartPt = 0;
                VC.GetGeometryPointCount(i, ref numPartPt);
                // Multipoint parts skip the per-point loop: point 0 of part i becomes one member
                // of the collection.
                if (multiObj.GetType() == typeof(MultiPointClass))
                {
                    POINTD pt = new POINTD();
                    VC.GetGeometryPoint(i, 0, ref pt);
                    IPoint obj = new PointClass();
                    obj.X = pt.X;
                    obj.Y = pt.Y;
                    pGC.AddGeometry(obj);
                    continue;
                }
                // Part i is filled with its numPartPt points in the order VC returns them.
                IPointCollection cPoint = (IPointCollection)aObj[i];
                for (int j = 0; j < numPartPt; j++)
                {
                    POINTD pt = new POINTD();
                    VC.GetGeometryPoint(i, j, ref pt);
                    IPoint obj = new PointClass();
                    obj.X = pt.X;
                    obj.Y = pt.Y;
                    cPoint.AddPoint(obj);
                }

                if (i == 0)
                {
                    pGC = (IGeometryCollection)aObj[i];
                    continue;
                }
                pGC.AddGeometry(aObj[i]);//输出几何图形

            }
            _Shape = (IGeometry)pGC;
        }

        /// <summary>
        /// 要素的数据集
        /// </summary>
        IFeatureClass IFeature.Class
        {
            get { return (IFeatureClass)_Class; }
        }
        /// <summary>
        /// 几何图形
        /// </summary>
        NorteZa.Geometry.IGeometry IFeature.Shape
        {
            get { return _Shape; }
            set
            {
                _Shape = value;
                // Marking the geometry as changed lets Save decide whether it must rewrite the
                // geometry or only the attributes.
                _isGeometryUpdate = true;
            }
        }

        /// <summary>
        /// 取指定字段的值
        /// </summary>
        /// <param name="Index">字段序号，从0计</param>
        /// <returns>数据</returns>
        object IFeature.GetValue(int Index)
        {
            // Index is not checked here; List throws ArgumentOutOfRangeException outside 0 to
            // Count-1.
            return listValue[Index];
        }
        /// <summary>
        /// 设置指定字段的值
        /// </summary>
        /// <param name="Index">字段序号，从0计</param>
        /// <param name="Value">数据</param>
        void IFeature.SetValue(int Index, object Value)
        {
            // The value is stored as given and is turned into text only in Save through ToString.
            listValue[Index] = Value;
        }

        /// <summary>
        /// 保存这个要素
        /// </summary>
        void IFeature.Save()
        {
            IFeatureClass featureClass = (IFeatureClass)_Class;
            // A non-null shape whose type differs from the class's GeometryType is not saved at
            // all: neither attributes nor geometry are written.
            if (_Shape != null && _Shape.Type != featureClass.GeometryType)
            {
                return;//不保存几何图形不相同的要素集
            }
            //创建一个记录
            if (VC.NewRecord())
            {
                for (int i = 0; i < listValue.Count; i++)
                {
                    VC.SetNewRecordValue(i, new StringBuilder(listValue[i].ToString()));
                }
            }

            // The layer is activated again so the geometry and record calls below act on this
            // feature's layer.
            VCToNetUpgrade.ActivateLayer(_Class.layer);

            if (_Shape == null)
            {
                // With no shape, an existing record has its geometry replaced by zero parts and
                // zero points, and a new feature gets an empty geometry added before its record is
                // appended.
                if (DataIndex != -1)
                {
                    VC.UpdateGeometry(DataIndex, 0, 0, null, 0, null, null);
                    VC.UpdateRecordByNewRecord(DataIndex);
                }
                else
                {
                    VC.AddGeometry(0, 0, null, 0, null, null);
                    // After a successful append, the record count minus one is the new record's
                    // index. For example, a count of 12 gives DataIndex 11. If
                    // AddNewRecordIntoLayer fails, the count is not read.
                    if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
                }
                return;
            }
            #region 填充几何图形，写入图层
            int nLayerType = -1;
            VC.GetFeatureLayerType(ref nLayerType);
            // A point is written as one part starting at offset 0, holding one coordinate pair.
            if (_Shape.Type == GeometryType.Point)
            {
                IPoint pt = (IPoint)_Shape;
                int[] aiParts = new int[] { 0};
                double[] aX = new double[] { pt.X };
                double[] aY = new double[] { pt.Y};
                if (DataIndex != -1)
                {
                    // For an existing point, the geometry is rewritten only if Shape was assigned,
                    // but the attributes are always updated.
                    if (_isGeometryUpdate)
                    {
                        VC.UpdateGeometry(DataIndex, nLayerType, 1, aiParts, 1, aX, aY);
                    }
                    VC.UpdateRecordByNewRecord(DataIndex);
                }
                else if(VC.AddGeometry(nLayerType, 1, aiParts, 1, aX, aY))
                {
                   if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
                }
            }
            else//不是点类型
            {
                // Non-point features whose geometry was not assigned get only their attributes
                // written. A new feature in this case is appended without any AddGeometry call.
                if (!_isGeometryUpdate)
                {
                    if (DataIndex != -1)
                    {
                        VC.UpdateRecordByNewRecord(DataIndex);
                    }
                    else
                    {
                        if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
                    }
                    return;
                }
                // aiParts holds each part's start offset into the flat coordinate arrays. For
                // example, parts of 3 and 4 points give aiParts {0, 3} and numPoints 7.
                IGeometryCollection pTempCollection = (IGeometryCollection)_Shape;
                int[] aiParts = new int[pTempCollection.GeometryCount];
                int numPoints = 0;
	            for (int i=0;i<pTempCollection.GeometryCount;i++){
		            IPointCollection pTempPointCollection = (IPointCollection)(pTempCollection.GetGeometry(i));
		            if (i==0){
			            aiParts[i]=0;
		            }else{
			            aiParts[i]=numPoints;
                    }
                    numPoints += pTempPointCollection.PointCount;
	            }
	
	            double[] aX = new double[numPoints];
	            double[] aY = new double[numPoints];
	
	            // The second pass copies coordinates in the same part order, so the offsets in
	            // aiParts line up with aX and aY.
	            int numTempPoints = 0;
	            for (int i=0;i<pTempCollection.GeometryCount;i++)
	            {
		            var pTempPointCollection = (IPointCollection)(pTempCollection.GetGeometry(i));
		            for (int k=0;k<pTempPointCollection.PointCount;k++)
		            {
			            aX[numTempPoints] = pTempPointCollection.GetPoint(k).X;
			            aY[numTempPoints] = pTempPointCollection.GetPoint(k).Y;
			            numTempPoints++;
		            }
	            }
	
	            // An existing record has its geometry replaced and then its attributes copied from
	            // the new-record buffer. A new one is added and its index is taken from the record
	            // count.
	            if (DataIndex != -1)
	            {
		            VC.UpdateGeometry(DataIndex, nLayerType, pTempCollection.GeometryCount, aiParts, numPoints, aX, aY);
                    VC.UpdateRecordByNewRecord(DataIndex);
	            }
	            else
	            {
		            VC.AddGeometry(nLayerType, pTempCollection.GeometryCount, aiParts, numPoints, aX, aY);
                    if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
	            }
            }
            #endregion
        }
    };
}
