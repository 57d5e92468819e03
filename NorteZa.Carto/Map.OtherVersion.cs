/*
 * Wraps one engine map. The constructor registers it with VCToNetUpgrade, and every member that
 * calls VC first activates this map, since those calls take no map argument. Layers are kept in
 * listLayer in the order added, and AddLayer and RemoveAtLayer update that list and the engine
 * together and raise LayerChanged. The other members read or set view state in the engine, such as
 * bounds, scale, centre, angle and frame size, or convert between screen pixels and map
 * coordinates. Setting bounds, scale or centre marks EnvelopeUpdate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace NorteZa.Carto
{
    using System.Runtime;
    using NorteZa.Geometry;

    public class Map
    {
        private string _MapName;
        private int _Type;
        private IEnvelope _Envelope;
        /// <summary>
        /// Positions in this list are the indexes used by the indexer, GetLayer and
        /// RemoveAtLayer(int); the engine's own layer index is looked up separately by name.
        /// </summary>
        private List<ILayer> listLayer;//引入泛型
        /// <summary>
        /// Set true by the Envelope, MapScale and CenterAt setters; after construction only the
        /// EnvelopeUpdate setter can set it back to false.
        /// </summary>
        private bool _EnvelopeUpdate;
        private POINTD pt;
        /// <summary>
        /// Starts at -1 and is overwritten by the engine on every MapScale read.
        /// </summary>
        private double _MapScale;
        private int _Width, _Height;

        public event EventHandler LayerChanged;//自定义事件

        public Map(string MapName)
        {
            _EnvelopeUpdate = false;
            _MapName = MapName;
            _MapScale = -1;
            // The map is registered with the wrapper before anything activates it, and the empty
            // handler keeps LayerChanged non-null, because AddLayer and RemoveAtLayer raise it
            // without a null check.
            VCToNetUpgrade.CreateMap(this);
            listLayer = new List<ILayer>();
            LayerChanged += new EventHandler(this.OnLayerChanged);
        }

        /// <summary>
        /// 图层改变
        /// </summary>
        /// <param name="e"></param>
        private void OnLayerChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 设置屏幕大小和窗口范围
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        public void SetFrameBound(int Width, int Height)
        {
            // The engine is told first; Width and Height return these cached values, which stay 0
            // until this is called.
            VCToNetUpgrade.ActivateMap(this);
            VC.SetFrameBound(Width, Height);
            _Width = Width;
            _Height = Height;
        }

        /// <summary>
        /// 获取屏幕宽度
        /// </summary>
        public int Width
        {
            get
            {
                return _Width;
            }
        }

        /// <summary>
        /// 获取屏幕高度
        /// </summary>
        public int Height
        {
            get
            {
                return _Height;
            }
        }

        /// <summary>
        /// 返回图层的索引
        /// </summary>
        /// <param name="Index">图层的索引</param>
        /// <returns></returns>
        public ILayer this[int Index]
        {
            // The index goes straight to the list, so an out-of-range value throws
            // ArgumentOutOfRangeException.
            get { return listLayer[Index]; }
        }

        /// <summary>
        /// 地图的名字
        /// </summary>
        public string MapName
        {
            get
            {
                return _MapName;
            }
        }

        /// <summary>
        /// 获取、设置地图旋转的角度
        /// </summary>
        public int MapAngle
        {
            get
            {
                // The angle isn't cached: each read asks the engine.
                VCToNetUpgrade.ActivateMap(this);
                int nalpha = 0;
                VC.GetMapAngle(ref nalpha);
                return nalpha;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(this);
                VC.SetMapAngle(value);
            }
        }

        /// <summary>
        /// 地图类型,已废弃
        /// </summary>
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// 得到地图图层集
        /// </summary>
        private List<ILayer> Layers
        {
            get
            {
                return listLayer;
            }
        }

        /// <summary>
        /// 获取图层的数量
        /// </summary>
        public int LayerCount
        {
            get
            {
                return listLayer.Count;
            }
        }

        /// <summary>
        /// 增加图层
        /// </summary>
        /// <param name="Layer">待增加的图层</param>
        public void AddLayer(ILayer Layer)
        {
            // A feature layer is wired to this map before the engine sees it: both the layer's
            // _Map and its class's map are set, so later calls from the layer, its cursors and its
            // renders activate this map. The layer must be a FeatureLayerClass whose class is a
            // ClassClass, or the casts throw. If the engine refuses it, it is neither listed nor
            // announced. Raster layers are added without a check, and other layer types go
            // straight to the list.
            switch (Layer.Type)
            {
                case (LayerType.FeatureLayer):
                    FeatureLayerClass featureLayer = (FeatureLayerClass)Layer;
                    featureLayer._Map = this;
                    ClassClass featureClass = (ClassClass)featureLayer._Class;
                    featureClass.map = this;
                    featureLayer._Class = featureClass;
                    if (VCToNetUpgrade.AddFeatureLayer(featureLayer) == false)
                        return;
                    break;
                case (LayerType.RasterLayer):
                    VCToNetUpgrade.AddRasterLayer();
                    break;
            }
            listLayer.Add(Layer);
            // Raised with a null sender and null args, so handlers can't tell from the event which
            // layer changed.
            LayerChanged(null,null);//激发LayerCanged事件
        }

        /// <summary>
        /// 得到地图图层集中制定位置的图层
        /// </summary>
        /// <param name="Index">图层的位置</param>
        public ILayer GetLayer(int Index)
        {
            // An empty list gives null for any index; otherwise the index goes straight to the
            // list and throws when out of range, e.g. index 5 with 3 layers.
            if (listLayer.Count == 0)
                return null;
            else
                return listLayer[Index];
        }

        /// <summary>
        /// 删除图层
        /// </summary>
        /// <param name="Index">要删除图层的索引</param>
        public void RemoveAtLayer(int Index)
        {
            // The index is into this map's list, not the engine's; removal then goes by reference
            // through the overload below.
            RemoveAtLayer(listLayer[Index]);
        }

        /// <summary>
        /// 删除制定图层
        /// </summary>
        /// <param name="Layer">要删除图层</param>
        public void RemoveAtLayer(ILayer Layer)
        {
            VCToNetUpgrade.ActivateMap(this);
            int LayerIndex=-1;
            // The engine finds the layer by data source joined directly to the layer name, e.g.
            // source "roads/" and name "main" give "roads/main"; a raster layer, which has no
            // class, by its name alone.
            VC.GetFeatureLayerIndex(new StringBuilder(Layer.Type == LayerType.RasterLayer ? Layer.Name : Layer.Class.DataSource + Layer.Name),ref LayerIndex);
            
            // The engine removes by the index found above, while the list removes by reference;
            // List.Remove does nothing if the layer isn't in the list.
            VC.RemoveFeatureLayer(LayerIndex);
            listLayer.Remove(Layer);
            LayerChanged(null,null);//激发LayerCanged事件
        }

        /// <summary>
        /// 图形显示
        /// </summary>
        public Bitmap ReDraw()
        {
            // Drawing is handed to the wrapper with this map, and the bitmap it returns is passed
            // through.
            return VCToNetUpgrade.MapRefresh(this);
        }

        /// <summary>
        /// 得到实时地图范围
        /// </summary>
        public IEnvelope Envelope
        {
            get
            {
                // Each read builds a new envelope from the engine's current bounds and stores it
                // over _Envelope, so the returned object isn't the one last assigned.
                VCToNetUpgrade.ActivateMap(this);
                _Envelope = new EnvelopeClass();
                double MinX = 0; double MinY = 0; double MaxX = 0; double MaxY = 0;
                VC.GetMapBound(ref MinX, ref MinY, ref MaxX, ref MaxY);
                _Envelope.MinX = MinX;
                _Envelope.MinY = MinY;
                _Envelope.MaxX = MaxX;
                _Envelope.MaxY = MaxY;
                return _Envelope;
            }
            set
            {
                // The given envelope is kept, its four bounds go to the engine, and then
                // EnvelopeUpdate is flagged.
                _Envelope = value;
                VCToNetUpgrade.ActivateMap(this);
                VC.SetMapBound(_Envelope.MinX, _Envelope.MinY, _Envelope.MaxX, _Envelope.MaxY);
                this.EnvelopeUpdate = true;
            }
        }

        /// <summary>
        /// 是否更新地图的范围
        /// </summary>
        public bool EnvelopeUpdate
        {
            get
            {
                return _EnvelopeUpdate;
            }
            set
            {
                _EnvelopeUpdate = value;
            }
        }

        /// <summary>
        /// 计算两点之间的地面距离或大地测距
        /// </summary>
        /// <param name="pt1">第一点</param>
        /// <param name="pt2">第二点</param>
        public double Distance(IPoint pt1, IPoint pt2)
        {
            // Only X and Y of each point are copied into POINTD values; the engine fills the
            // result, which starts at 0.0.
            VCToNetUpgrade.ActivateMap(this);
            POINTD point1 = new POINTD();
            POINTD point2 = new POINTD();
            point1.X = pt1.X;
            point1.Y = pt1.Y;
            point2.X = pt2.X;
            point2.Y = pt2.Y;
            double Distance = 0.0;
            VC.GetDistance(point1, point2, ref Distance);
            return Distance;
        }

        /// <summary>
        /// 获得地图上实际距离（米）到图面距离（毫米）的比例尺
        /// </summary>
        public double MapDistanceScale
        {
            get
            {
                VCToNetUpgrade.ActivateMap(this);
                double MapDS = 0;
                VC.GetMapDistanceScale(ref MapDS);
                return MapDS;
            }
        }

        /// <summary>
        /// 返回当前显示的最大窗口
        /// </summary>
        public IEnvelope FullEnvelope
        {
            get
            {
                VCToNetUpgrade.ActivateMap(this);
                double MinX = 0; double MinY = 0; double MaxX = 0; double MaxY = 0;
                // Unlike Envelope, this builds a local envelope and leaves _Envelope untouched.
                VC.GetFullMapBound(ref MinX, ref MinY, ref MaxX, ref MaxY);
                IEnvelope Envelope = new EnvelopeClass();
                Envelope.MinX = MinX;
                Envelope.MinY = MinY;
                Envelope.MaxX = MaxX;
                Envelope.MaxY = MaxY;
                return Envelope;
            }
        }

        /// <summary>
        /// 把屏幕坐标转成地图坐标
        /// </summary>
        /// <param name="x">X值</param>
        /// <param name="y">Y值</param>
        public IPoint PointToMapPoint(int x, int y)
        {
            VCToNetUpgrade.ActivateMap(this);
            // The pixel position goes to the engine as a System.Drawing.Point, and the POINTD it
            // fills is copied into a new PointClass.
            Point pt = new Point(x, y);
            POINTD MPoint = new POINTD();
            VC.GetMapPoint(pt, ref MPoint);
            IPoint point = new PointClass();
            point.X = MPoint.X;
            point.Y = MPoint.Y;
            return point;
        }

        /// <summary>
        /// 把地图坐标转成屏幕坐标
        /// </summary>
        /// <param name="x">X值</param>
        /// <param name="y">Y值</param>
        public Point MapToScreen(double x, double y)
        {
            VCToNetUpgrade.ActivateMap(this);
            POINTD Point = new POINTD();
            Point.X = x;
            Point.Y = y;
            Point pt = new Point();
            VC.GetFramePoint(Point, ref pt);
            return pt;
        }

        /// <summary>
        /// 由地图坐标点到屏幕表像素坐标的转换
        /// </summary>
        /// <param name="pts">地图坐标点</param>
        public Point[] MapToScreen(IPoint[] pts)
        {
            // Each point goes through the single-point overload, which activates the map again for
            // each point; an empty array gives an empty result, and a null entry throws.
            VCToNetUpgrade.ActivateMap(this);
            Point[] ScrPts = new Point[pts.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                ScrPts[i] = MapToScreen(pts[i].X, pts[i].Y);
            }
            return ScrPts;
        }

        /// <summary>
        /// 获得和设置地图比例尺，根据给定的地图比例尺来设置以屏幕中心为显示中心的窗口范围。会改变Map.Envelope
        /// </summary>
        public double MapScale
        {
            get
            {
                VCToNetUpgrade.ActivateMap(this);
                // The engine writes straight into _MapScale, so both the -1 from construction and
                // any value set here are replaced on each read.
                VC.GetMapScale(ref _MapScale);
                return _MapScale;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(this);
                // The value is cached and sent to the engine, then EnvelopeUpdate is flagged,
                // because the visible bounds change with the scale.
                _MapScale = value;
                VC.SetMapScale(_MapScale);
                this.EnvelopeUpdate = true;
            }
        }

        /// <summary>
        /// 获取和设置当前地图显示的中心
        /// </summary>
        public IPoint CenterAt
        {
            get
            {
                VCToNetUpgrade.ActivateMap(this);
                // The engine's centre is kept in the pt field and copied into a new PointClass, so
                // each read returns a new object.
                pt = new POINTD();
                POINTD Point = new POINTD();
                VC.GetMapCenter(ref Point);
                pt = Point;
                IPoint _CenterAt = new PointClass();
                _CenterAt.X = pt.X;
                _CenterAt.Y = pt.Y;
                return _CenterAt;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(this);
                pt = new POINTD();
                // Only X and Y of value are used; a null value throws before the engine is called.
                pt.X = value.X;
                pt.Y = value.Y;
                VC.SetMapCenter(pt);
                this.EnvelopeUpdate = true;//Map中的Envelope()才能重置为新的范围
            }
        }
    }
}
