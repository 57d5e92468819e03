/*
 * Holds one map: its name, frame size and layer list, and passes view settings (angle, bounds,
 * scale, center and projection) plus distance and point conversions through VC calls. Every member
 * that calls VC first calls VCToNetUpgrade.ActivateMap(this), and the constructor registers the
 * map through VCToNetUpgrade.CreateMap. AddLayer and AddFeatureLayer point the layer and its data
 * table back at this map before registering it. LayerChanged fires after each add or remove. The
 * setters of Envelope, MapScale and CenterAt raise EnvelopeUpdate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using NorteZa.Geometry;
using NorteZa.CoordinateSystem;
namespace NorteZa.Carto
{
	public class Map
	{
		//表示一个图片
		#region
		public Map(string MapName)
		{
			// EnvelopeUpdate starts false, and _MapScale starts at -1 until the MapScale getter
			// reads the current scale back.
			_EnvelopeUpdate=false;
			_MapName=MapName;
			_MapScale=-1;
			VCToNetUpgrade.CreateMap(this);
			listLayer=new List<ILayer>();
			// Subscribing this empty handler keeps LayerChanged non-null from construction, so the
			// add and remove methods raise it without a null check.
			this.LayerChanged+=new EventHandler(OnLayerChanged);
		}

		void OnLayerChanged(object sender, EventArgs e)
		{
		}
		#endregion

		//设置框架的宽度和高度
		#region
		public void SetFrameBound(int Width,int Height)
		{
			VCToNetUpgrade.ActivateMap(this);
			// Width and Height read 0 until this runs; they are stored only after VC has been
			// given the new size.
			VC.SetFrameBound(Width,Height);
			_Width=Width;
			_Height=Height;
		}

		#endregion

		//框架的宽度
		#region
		private int _Width;
		public int Width
		{
			get { return this._Width; }
		}
		#endregion

		//框架的高度
		#region
		private int _Height;
		public int Height
		{
			get { return this._Height; }
		}
		#endregion

		//返回索引号为Index的图层
		#region
		/// <summary>
		/// 返回Index下表为Index的图层
		/// </summary>
		/// <param name="Index">下标</param>
		/// <returns>Layer</returns>
		public ILayer this[int Index]
		{
			// A bad index throws ArgumentOutOfRangeException, even on an empty map; GetLayer
			// instead returns null when the map is empty.
			get { return listLayer[Index]; }
		}
		
		#endregion

		//地图的名称
		#region
		private string _MapName;
		public string MapName
		{
			get { return _MapName; }
		}
		#endregion

		//地图的旋转角度
		#region
		public int MapAngle
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				int Angle=0;
				VC.GetMapAngle(ref Angle);
				return Angle;
			}
			set
			{
				VCToNetUpgrade.ActivateMap(this);
				VC.SetMapAngle(value);
			}
		}
		#endregion
		
		//对象绘制的类型
		#region
		private int _Type;

		public int Type
		{
		get{return _Type;}
		set{
			// Stored in this field only; setting it calls nothing else.
			_Type=value;
			}
		}
		#endregion

		//保存图层的列表
		#region
		private List<ILayer> listLayer;

		private List<ILayer> Layers
		{
			get { return listLayer; }
		}

		//地图中的图层计数
		public int LayerCount
		{
			get { return listLayer.Count; }
		}
		#endregion

		#region 图层操作
		//添加一个图层
		#region
		public void AddLayer(ILayer Layer)
		{
			// Layer must be a FeatureLayerClass or a RasterLayerClass matching its Type, or the
			// cast throws InvalidCastException. A feature layer's _Class must also be a
			// ClassClass.
			switch (Layer.Type)
			{
				case LayerType.FeatureLayer:
					FeatureLayerClass FLayer =(FeatureLayerClass)Layer;
					FLayer._Map=this;
					
					// Both the layer and its data table are pointed at this map before
					// registration.
					ClassClass dblayer=(ClassClass)FLayer._Class;
					dblayer.map=this;
					FLayer._Class=dblayer;
					bool Success=VCToNetUpgrade.AddFeatureLayer(FLayer, false);
					// If feature registration fails, the layer is not listed and LayerChanged is
					// not raised.
					if (Success == false) { return; }
					break;
				case LayerType.RasterLayer:
					RasterLayerClass RLayer = (RasterLayerClass)Layer;
					// Raster registration has no result to check, so a raster layer is always
					// listed.
					RLayer._Class=null;
					RLayer._Map = this;
					VCToNetUpgrade.AddRasterLayer((IRasterLayer)Layer);
					break;
				// Other layer types are listed without any registration call.
				default:
					break;
			}
			listLayer.Add(Layer);
			this.LayerChanged(null, null);
		}

		//添加一个矢量图层
		public void AddFeatureLayer(IFeatureLayer Layer, bool isSpatialIndex)
		{
			// Same as the feature branch of AddLayer, except isSpatialIndex is passed through
			// instead of false.
			FeatureLayerClass FLayer = (FeatureLayerClass)Layer;
			FLayer._Map = this;
			ClassClass dblayer=((ClassClass)FLayer._Class);

			dblayer.map=this;
			FLayer._Class=dblayer;
			bool Success = VCToNetUpgrade.AddFeatureLayer(FLayer, isSpatialIndex);
			if (Success == false) { return; }
			listLayer.Add(Layer);
			this.LayerChanged(null, null);
		}

		//返回索引号为Index的图层
		public ILayer GetLayer(int Index)
		{
			// An empty map gives null; any other out-of-range index still throws.
			if (listLayer.Count == 0)
			{
				return null;
			}
			return listLayer[Index];
		}

		//用于移出图层
		public void RemoveAtLayer(int Index)
		{
			// The index is resolved against listLayer first, so a bad index throws before VC is
			// called.
			RemoveAtLayer(listLayer[Index] );
		}
		public void RemoveAtLayer(ILayer Layer)
		{
			VCToNetUpgrade.ActivateMap(this);
			int LayerID = -1;
			// The lookup key is DataSource and Name joined with no separator, e.g. "a/" and "b"
			// give "a/b"; a raster layer, which keeps no class, is found by its name alone.
			VC.GetFeatureLayerIndex(new StringBuilder(Layer.Type == LayerType.RasterLayer ? Layer.Name : Layer.Class.DataSource + Layer.Name), ref LayerID);
			VC.RemoveFeatureLayer(LayerID);
			// Removes the first list entry equal to Layer. If Layer is not listed, the list stays
			// the same but LayerChanged still fires.
			listLayer.Remove(Layer);
			this.LayerChanged(null, null);
		}

		#region 事件
		#region 图层改变事件
		public event EventHandler LayerChanged;

		#endregion
		#endregion
		#endregion
		#endregion 图层操作

		#region 静态瓦片和显示
		//刷新栅格数据
		#region
		public Bitmap ReDraw()
		{
			return VCToNetUpgrade.MapRefresh(this);
		}
		#endregion

		#region 用户显示部分
		//得到返回 地图上地理范围的矩形范围
		#region
		private IEnvelope _Envelope;

		public IEnvelope Envelope
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				// Each read builds a new EnvelopeClass from the current bounds and caches it in
				// _Envelope, so envelopes returned earlier keep their old values.
				_Envelope = new EnvelopeClass();
				double MinX = 0;
				double MinY = 0;
				double MaxX = 0;
				double MaxY = 0;
				VC.GetMapBound(ref MinX,ref MinY,ref MaxX,ref MaxY);
				_Envelope.MinX = MinX;
				_Envelope.MinY = MinY;
				_Envelope.MaxX = MaxX;
				_Envelope.MaxY = MaxY;
				return _Envelope;
			}
			set
			{
				_Envelope = value;
				VCToNetUpgrade.ActivateMap(this);
				VC.SetMapBound(_Envelope.MinX,_Envelope.MinY,_Envelope.MaxX,_Envelope.MaxY);
				this.EnvelopeUpdate = true;
			}
		}
		#endregion


		/// <summary>
		/// 更新地理范围
		/// </summary>
		private bool _EnvelopeUpdate;

		/// <summary>
		/// Set to true by the setters of Envelope, MapScale and CenterAt; nothing here sets it back
		/// to false except this setter.
		/// </summary>
		public bool EnvelopeUpdate
		{
			get { return _EnvelopeUpdate; }
			set { _EnvelopeUpdate = value; }
		}

		public double Distance(IPoint pt1,IPoint pt2)
		{
			VCToNetUpgrade.ActivateMap(this);
			POINTD dpt1=new POINTD();
			POINTD dpt2=new POINTD();
			dpt1.X=pt1.X;
			dpt1.Y=pt1.Y;
			dpt2.X=pt2.X;
			dpt2.Y=pt2.Y;
			double dist=0;
			VC.GetDistance(dpt1,dpt2,ref dist);
			return dist;
		}
		public double Distance(ICoordinateSystem cd,IPoint pt1,IPoint pt2)
		{
			VCToNetUpgrade.ActivateMap(this);
			POINTD dpt1=new POINTD();
			POINTD dpt2=new POINTD();
			dpt1.X=pt1.X;
			dpt1.Y=pt1.Y;
			dpt2.X=pt2.X;
			dpt2.Y=pt2.Y;
			double dist=0;
			// The projected distance call is used only when cd and its Pro are both set. Otherwise
			// it makes the same call as the two-point overload.
			if(cd!=null)
			{
				if(cd.Pro!=null)
				{
					VC.GetDistance1(cd.Handle,cd.Pro.Handle ,dpt1,dpt2,ref dist);
				}
				else
				{
					VC.GetDistance(dpt1,dpt2,ref dist);
				}
			}
			else
			{
				VC.GetDistance(dpt1,dpt2,ref dist);
			}
			return dist;
		}

		public double MapDistanceScale
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				double dist = 0;
				VC.GetMapDistanceScale(ref dist);
				return dist;
			}
		}

		//全地图所包含的空间范围（即各图层地理范围的并集）
		public IEnvelope FullEnvelope
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				double MinX = 0;
				double MaxX = 0;
				double MinY = 0;
				double MaxY = 0;
				// Unlike Envelope, nothing is cached here; each read returns a new envelope.
				VC.GetFullMapBound(ref MinX,ref MinY,ref MaxX,ref MaxY);

				IEnvelope pEnvelope = new EnvelopeClass();
				pEnvelope.MinX = MinX;
				pEnvelope.MinY = MinY;
				pEnvelope.MaxX = MaxX;
				pEnvelope.MaxY = MaxY;
				return pEnvelope;
			}
		}

		//将屏幕坐标系中的x，y坐标值对转换成地图坐标系中对应的值
		public IPoint PointToMapPoint(int x, int y)
		{
			VCToNetUpgrade.ActivateMap(this);
			
			Point dpt=new Point (x,y);
			POINTD pt =new POINTD();
			VC.GetMapPoint(dpt, ref pt);
			IPoint point = new PointClass();
			point.X = pt.X;
			point.Y = pt.Y;
			return point;
		}

		//将地图坐标系中的x，y坐标值对转换成屏幕坐标系中对应的值
		public Point MapToScreen(double x, double y)
		{
			VCToNetUpgrade.ActivateMap(this);
			POINTD dpt=new POINTD();
			dpt.X=x;
			dpt.Y=y;
			Point pt=new Point();
			VC.GetFramePoint(dpt, ref pt);
			return pt;
			
		}

		//将地图坐标系中的一组点对应表转换成屏幕坐标系中对应的一组点
		public Point[] MapToScreen(IPoint[] pts)
		{
			VCToNetUpgrade.ActivateMap(this);
			Point[] point = new Point[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				// Each point goes through the single-point overload, which activates the map
				// again. An empty array gives an empty result, and a null array throws.
				point[i] = this.MapToScreen(pts[i].X, pts[i].Y);
			}
			return point;
		}

		public double MapScale
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				// The cached _MapScale is refreshed by reference, so -1 survives only if
				// GetMapScale leaves it unchanged.
				VC.GetMapScale(ref _MapScale);
				return this._MapScale;
			}
			set
			{
				VCToNetUpgrade.ActivateMap(this);
				this._MapScale = value;
				VC.SetMapScale(_MapScale);
				this.EnvelopeUpdate = true;
			}
		}

		/// <summary>
		/// Scratch point shared by both CenterAt accessors and replaced on every get and set.
		/// </summary>
		POINTD pt;

		public IPoint CenterAt
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				pt = new POINTD();
				VC.GetMapCenter(ref pt);
				IPoint point = new PointClass();
				point.X = pt.X;
				point.Y = pt.Y;
				return point;
			}
			set
			{
				VCToNetUpgrade.ActivateMap(this);
				pt = new POINTD();
				pt.X = value.X;
				pt.Y = value.Y;
				VC.SetMapCenter(pt);
				this.EnvelopeUpdate = true;
			}
		}
		//地图比例尺
		private double _MapScale;

		//地图的投影类型
		public IProjection Pro
		{
			get
			{
				VCToNetUpgrade.ActivateMap(this);
				int Handle=VC.GetMapProjection();
				// A handle of 0 gives null; any other handle is wrapped in a
				// Projection_GaussClass.
				if(Handle==0)
				{
					return null;
				}
				else
				{
					return new Projection_GaussClass(Handle);
				}
			}
			set
			{
				VCToNetUpgrade.ActivateMap(this);
				// A null value throws NullReferenceException when value.Handle is read.
				VC.SetMapProjection(value.Handle );
			}
		}
		#endregion
		#endregion 静态瓦片和显示
	}
}
