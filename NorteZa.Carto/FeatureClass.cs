/*
 * Wraps one engine record as an editable feature: it loads the record's field values as strings
 * and rebuilds its geometry from the engine's parts and points, or starts blank for a new record.
 * Edits stay in memory until Save. Save writes the values into the engine's new-record buffer,
 * then either updates the record at DataIndex or appends a record and takes the new index. Every
 * engine call here takes no layer argument, so each path first activates the owning map and layer.
 * Geometry is sent back to the engine only when the Shape setter has marked it changed, or when
 * the shape is a point or null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorteZa.Geometry;
using NorteZa.CoordinateSystem;

namespace NorteZa.Carto
{
    class FeatureClass : IFeature
    {
        #region 变量
        /// <summary>
        /// Owning feature class; its map and layer fields are what Ini activates before any engine
        /// call.
        /// </summary>
        private ClassClass _Class;
        private IGeometry _Shape;
        /// <summary>
        /// Record index in the layer, or -1 for a feature not yet stored; Save sets it after a
        /// successful append.
        /// </summary>
        protected internal int DataIndex;
        /// <summary>
        /// One value per field, in field order. Loaded values are strings; SetValue may store any
        /// object, and Save writes it back through ToString.
        /// </summary>
        private List<object> listValue;
        /// <summary>
        /// Set only by the Shape setter, and cleared at the end of the loading constructor. When it
        /// is false, Save skips sending non-point geometry for an existing record.
        /// </summary>
        private bool _isGeometryUpdate;
        #endregion
        /// <summary>
        /// Activates the class's map and layer so that the engine calls that follow act on this
        /// layer.
        /// </summary>
        private void Ini(IFeatureClass Class)
        {
            _Class = (ClassClass)Class;
            listValue = new List<object>();
            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);
        }

        internal FeatureClass(IFeatureClass Class, int DataIndex)
        {
            Ini(Class);
            this.DataIndex = DataIndex;
            // Makes this record current, so the value and geometry reads below come from it.
            VC.SelectRecord(DataIndex);
            {
                StringBuilder s;
                for (int i = 0; i < Class.Fields.FieldCount; i++)
                {
                    // Each value is read into a buffer with room for 255 characters.
                    s = new StringBuilder(255);
                    VC.GetValueAsString(i, s);
                    listValue.Add(s.ToString());
                }
            }
            setGeometry();
            // Building the shape from the record does not count as an edit, so the flag is reset
            // after setGeometry.
            _isGeometryUpdate = false;
        }

        /// <summary>
        /// Blank feature for a new record: DataIndex -1, an empty string for every field, and a
        /// null shape, so Save will append.
        /// </summary>
        internal FeatureClass(IFeatureClass Class)
        {
            Ini(Class);
            DataIndex = -1;
            for (int i = 0; i < Class.Fields.FieldCount; i++)
            {
                listValue.Add("");
            }
        }

        /// <summary>
        /// Rebuilds _Shape from the current record. Zero parts gives null. Point layers use the
        /// first point of part 0. Multipoint layers use the first point of each part. Line and
        /// polygon layers fill one polyline or polygon per part.
        /// </summary>
        private void setGeometry()
        {
            int partCount = 0;
            VC.GetGeometryPartCount(ref partCount);
            if (partCount == 0)
            {
                _Shape = null;
                return;
            }
            IGeometry shapeGeometryCollect = null;
            IGeometry[] shapeGeometrys = null;

            int type = -1;
            VC.GetFeatureLayerType(ref type);
            // Each group of three type codes selects the geometry kind named in the comment above
            // it; the codes themselves are only matched here.
            switch (type)
            {
                //点
                case 1:case 11:case 21:
                    {
                        IPoint temp = new PointClass();
                        POINTD p = new POINTD();
                        VC.GetGeometryPoint(0, 0, ref p);
                        temp.X = p.X;
                        temp.Y = p.Y;
                        _Shape = temp;
                        return;
                    }
                //多点
                case 8:case 18:case 28:
                    {
                        shapeGeometryCollect = new MultiPointClass();//多点
                        shapeGeometrys = new PointClass[partCount];//点
                        for (int i = 0; i < partCount; i++)
                        {
                            shapeGeometrys[i] = new PointClass();
                        }
                        break;
                    }
                //线
                case 3:case 13:case 23:
                    {
                        shapeGeometryCollect = new PolylineClass();//线
                        shapeGeometrys = new PolylineClass[partCount];//线
                        for (int i = 0; i < partCount; i++)
                        {
                            shapeGeometrys[i] = new PolylineClass();
                        }
                        break;
                    }
                //面
                case 5: case 15: case 25:
                    {
                        shapeGeometryCollect = new PolygonClass();//面
                        shapeGeometrys = new PolygonClass[partCount];//面
                        for (int i = 0; i < partCount; i++)
                        {
                            shapeGeometrys[i] = new PolygonClass();
                        }
                        break;
                    }
            }

            //建立整体要素
            IGeometryCollection newGeometryCollect = (IGeometryCollection)shapeGeometryCollect;
            for (int i = 0; i < partCount; i++)
            {
                int PointCount = 0;
                VC.GetGeometryPointCount(i, ref PointCount);
                // For a multipoint, each part contributes only its point 0, even if PointCount is
                // larger.
                if (shapeGeometryCollect.GetType() == typeof(MultiPointClass))
                {
                    POINTD p = new POINTD();
                    VC.GetGeometryPoint(i, 0, ref p);
                    IPoint point = new PointClass();
                    point.X = p.X;
                    point.Y = p.Y;
                    newGeometryCollect.AddGeometry(point);
                }
                else
                {
                    //1.获得每个部分下相应的点数目
                    IPointCollection newPointCollect = (IPointCollection)shapeGeometrys[i];//点集合
                    for (int j = 0; j < PointCount; j++)
                    {
                        POINTD p = new POINTD();
                        VC.GetGeometryPoint(i, j, ref p);
                        IPoint temp = new PointClass();
                        temp.X = p.X;
                        temp.Y = p.Y;
                        newPointCollect.AddPoint(temp);
                    }
                    // Part 0's own polyline or polygon becomes the collection, replacing the empty
                    // one made above, and later parts are added into it. For example, 2 parts give
                    // shapeGeometrys[0] with shapeGeometrys[1] added as a second geometry.
                    if (i == 0)
                    {
                        newGeometryCollect = (IGeometryCollection)shapeGeometrys[i];
                    }
                    else
                    {
                        newGeometryCollect.AddGeometry(shapeGeometrys[i]);
                    }
                }
            }
            _Shape = (IGeometry)newGeometryCollect;
        }

        #region IFeature 成员

        IFeatureClass IFeature.Class
        {
            get
            {
                return (IFeatureClass)this._Class;
            }
        }

        IGeometry IFeature.Shape
        {
            get
            {
                return _Shape;
            }
            set
            {
                _Shape = value;
                // Any assignment, even the same object, marks the geometry to be written on the
                // next Save.
                _isGeometryUpdate = true;
            }
        }

        object IFeature.GetValue(int Index)
        {
            // Index follows field order; an index outside 0..FieldCount-1 throws from the List
            // indexer.
            return this.listValue[Index];
        }

        void IFeature.SetValue(int Index, object Value)
        {
            this.listValue[Index] = Value;
        }

        /// <summary>
        /// Writes the feature back, updating record DataIndex or appending when the index is -1; an
        /// appended feature then holds the index of its new, last record. A shape whose type
        /// differs from the class geometry type returns before anything is written.
        /// </summary>
        void IFeature.Save()
        {
            // Save, step by step: check the geometry type, stage the values, then branch on null,
            // point or multi-part shape, and within each on update (DataIndex set) or append (-1).
            IFeatureClass Class = (IFeatureClass)this._Class;
            if (_Shape != null && _Shape.Type != Class.GeometryType)
            {
                return;
            }
            // Stages every value in the engine's new-record buffer. UpdateRecordByNewRecord and
            // AddNewRecordIntoLayer below take the attributes from this buffer.
            if (VC.NewRecord())
            {
                int i;
                for (i = 0; i < listValue.Count; i++)
                {
                    VC.SetNewRecordValue(i, new StringBuilder(listValue[i].ToString()));
                }
            }
            // Re-activates the layer before the geometry calls.
            VCToNetUpgrade.ActivateLayer(_Class.layer);
            //空几何要素
            if (_Shape == null)
            {
                if (this.DataIndex != -1)
                {

                    // Existing record, no shape: its geometry is replaced with zero parts and zero
                    // points, then its attributes are updated.
                    VC.UpdateGeometry(this.DataIndex, 0, 0,
                        null, 0, null, null);
                    VC.UpdateRecordByNewRecord(this.DataIndex);
                    return;
                }
                else
                {
                    VC.AddGeometry(0, 0,
                        null, 0, null, null);
                    // After an append the new record is the last one. For example, a count of 10
                    // gives DataIndex 9. If either call fails, DataIndex keeps its value.
                    if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
                }
                return;
            }
            //从外部的几何要素更新
            int nLayerType = -1;
            VC.GetFeatureLayerType(ref nLayerType);

            if (this._Shape.Type == GeometryType.Point)
            {
                IPoint point = (IPoint)_Shape;
                // A point is sent as one part, starting at offset 0, with one coordinate pair.
                int[] parts = new int[1];
                double[] xs = new double[1] { point.X };
                double[] ys = new double[1] { point.Y };

                if (this.DataIndex != -1)
                {
                    // The point geometry of an existing record is rewritten only if Shape was
                    // assigned. The attributes are updated either way.
                    if (_isGeometryUpdate)
                    {
                        VC.UpdateGeometry(this.DataIndex, nLayerType, 1,
                            parts, 1, xs, ys);
                    }
                    VC.UpdateRecordByNewRecord(this.DataIndex);
                }
                else
                {
                    // The record is appended only if the engine accepts the geometry.
                    if (VC.AddGeometry(nLayerType, 1,
                        parts, 1, xs, ys))
                    {
                        if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
                    }
                }
                return;
            }
            //判断是否更改过几何要素,如果没有,则不更新几何要素
            if (!_isGeometryUpdate)
            {
                // Non-point shape not reassigned: only the staged attributes are written, and the
                // geometry is left as it is.
                if (this.DataIndex != -1)
                {
                    VC.UpdateRecordByNewRecord(this.DataIndex);
                    return;
                }
                else
                {
                    if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
                    return;
                }
            }
            #region 更新几何要素
            {
            IGeometryCollection geoCol = (IGeometryCollection)this._Shape;//几何要素集合(用作转换)
            int[] partOffsets = null;//存储每个部分下索引点
            //1.处理部分信息
            partOffsets = new int[geoCol.GeometryCount];
            // partOffsets holds each part's start offset in the flat coordinate arrays. For example,
            // parts of 3 and 4 points give partOffsets {0, 3}, pointCount 7, and xs and ys of length 7.
            int pointCount = 0;
            for (int part = 0; part < geoCol.GeometryCount; part++)
            {
                // Every part of the collection is treated as a point collection here.
                IPointCollection ptCol = (IPointCollection)geoCol.GetGeometry(part);//点集合(用作转换)
                partOffsets[part] = pointCount;
                pointCount += ptCol.PointCount;
            }
            //2.处理几何点信息
            double[] xs = new double[pointCount];
            double[] ys = new double[pointCount];
            // Coordinates are copied part by part in the same order, so the offsets in partOffsets line
            // up with xs and ys.
            int k = 0;
            for (int part = 0; part < geoCol.GeometryCount; part++)
            {
                IPointCollection ptCol = (IPointCollection)geoCol.GetGeometry(part);
                for (int pt = 0; pt < ptCol.PointCount; pt++)
                {
                    xs[k] = ptCol.GetPoint(pt).X;
                    ys[k] = ptCol.GetPoint(pt).Y;
                    k++;
                }
            }
            //3.更新几何要素
            if (this.DataIndex != -1)
            {
                // The geometry is written before the attributes, as in the other update paths.
                VC.UpdateGeometry(this.DataIndex, nLayerType, geoCol.GeometryCount,
                      partOffsets, pointCount, xs, ys);
                VC.UpdateRecordByNewRecord(this.DataIndex);
                return;
            }
            else
            {
                VC.AddGeometry(nLayerType, geoCol.GeometryCount, partOffsets, pointCount, xs, ys);
                if (VC.AddNewRecordIntoLayer() && VC.GetFeatureLayerRecordCount(ref DataIndex)) DataIndex--;
            }
            }
            #endregion
        }

        #endregion
    }
}
