/*
 * Lets a feature class act as a map layer, and maps the label, render and line-style properties of
 * IFeatureLayer onto calls into the native engine declared in VC. The engine works on whichever
 * map and feature layer it has selected, so each engine-backed label or render member first runs
 * VCToNetUpgrade.ActivateMap and then ActivateLayer before the VC call. Label index and label
 * scale setters store the value in a field and push it to the engine, and their getters return
 * only that stored field. Most other getters read the engine back. The line-style symbol members
 * skip activation and act on whatever style the engine currently holds, such as one chosen through
 * VCToNetUpgrade.ActivateStyle.
 */
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.Carto.Render;

namespace NorteZa.Carto
{
	public class FeatureLayerClass : LayerClass, IFeatureLayer
	{
		public FeatureLayerClass(IFeatureClass Class)
		{
			// The cast requires the argument to be a ClassClass, or an InvalidCastException is
			// thrown. The class also gets a back-reference to this layer, and both the layer name
			// and the caption start as the class name.
			ClassClass c = (ClassClass)Class;
			c.layer = this;
			_Class = c;
			_Name = c._Name;
			_Caption = c._Name;
			_Type = LayerType.FeatureLayer;
			// These start values are only stored here. Nothing reaches the engine until the
			// matching property setter runs.
			_LableFieldIndex = -1;
			_MaxLabelVisibleScale = 0;
			_MinLabelVisibleScale = 0;
		}

		#region IFeatureLayer 成员

		/// <summary>
		/// Reads the geometry type straight from the class. For layers added through
		/// VCToNetUpgrade.AddFeatureLayer, that value was set from the type the engine reported.
		/// </summary>
		NorteZa.Geometry.GeometryType IFeatureLayer.GeometryType
		{
			get {
				IFeatureClass c = (IFeatureClass)_Class;
				return c.GeometryType;
			}
		}

		IFeatureLayerRender IFeatureLayer.Render
		{
			get {
				VCToNetUpgrade.ActivateMap(_Map);
				VCToNetUpgrade.ActivateLayer(this);
				// If the engine call leaves renderType unwritten it stays 0, so this falls through
				// to the simple render.
				int renderType = 0;
				VC.GetFeatureLayerRenderType(ref renderType);
				// Builds a new render object on every get. Engine type 0 gives a simple render and
				// 1 gives a group render. Any other value returns null.
				switch (renderType)
				{
					case 0://简单符号化
						return new FeatureLayerSimpleRenderClass(this);
					case 1://分类符号化
						// For a group render, the engine only gives a field index, which is turned
						// into a field name through the class's Fields. For example, index 3 makes
						// the render group by the name of field 3.
						int fieldindex = 0;
						VC.GetFeatureLayerGroupRenderField(ref fieldindex);
						IFeatureClass fc = (IFeatureClass)_Class;
						return new FeatureLayerGroupRenderClass(this, fc.Fields.GetField(fieldindex).Name);
				}
				return null;
			}
		}

		int IFeatureLayer.LableFieldIndex
		{
			get {
				return _LableFieldIndex;
			}
			// The value is cached before the engine call, so the getter returns it even if the
			// engine call fails. Per the VC declaration, -1 asks the engine for no labelling.
			set {
				_LableFieldIndex = value;
				VCToNetUpgrade.ActivateMap(_Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerLabelIndex(_LableFieldIndex);
			}
		}

		double IFeatureLayer.MaxLabelVisibleScale
		{
			get {
				return _MaxLabelVisibleScale;
			}
			set {
				_MaxLabelVisibleScale = value;
				VCToNetUpgrade.ActivateMap(_Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerLabelMaxScale(value);
			}
		}

		double IFeatureLayer.MinLabelVisibleScale
		{
			get {
				return _MinLabelVisibleScale;
			}
			set {
				_MinLabelVisibleScale = value;
				VCToNetUpgrade.ActivateMap(_Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerLabelMinScale(value);
			}
		}

		#endregion


		#region IFeatureLayer 成员


		/// <summary>
		/// Maps to the engine's single-label flag and keeps no cached copy. The getter reports
		/// false if the engine writes nothing back.
		/// </summary>
		bool IFeatureLayer.SplitLabel
		{
			get {
				bool b = false;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.GetFeatureLayerSingleLabel(ref b);
				return b;
			}
			set {
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerSingleLabel(value);
			}
		}
		/// <summary>
		/// Cache for the label settings whose getters never ask the engine.
		/// </summary>
		protected internal int _LableFieldIndex;
		protected internal double _MaxLabelVisibleScale;
		protected internal double _MinLabelVisibleScale;

		#endregion


		#region IFeatureLayer 成员

		int IFeatureLayer.LabelFontSize
		{
			// Reads the size back from the engine rather than from _LabelFontSize. -1 comes back
			// if the engine does not write the value.
			get {
				int size = -1;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.GetFeatureLayerLabelFontSize(ref size);
				return size;
			}
			set {
				_LabelFontSize = value;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerLabelFontSize(_LabelFontSize);
			}
		}
		protected internal int _LabelFontSize;

		#endregion

		#region IFeatureLayer 成员


		bool IFeatureLayer.FeatureLayerAuto
		{
			get {
				bool b = false;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.GetFeatureLayerAuto(ref b);
				return b;
			}
			set {
				_FeatureLayerAuto = value;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerAuto(_FeatureLayerAuto);
			}
		}
		protected internal bool _FeatureLayerAuto;

		bool IFeatureLayer.FeatureLayerIsAllowSameLabel
		{
			get {
				bool b = false;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.GetFeatureLayerIsAllowSameLabel(ref b);
				return b;
			}
			set {
				_FeatureLayerIsAllowSameLabel = value;
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerIsAllowSameLabel(_FeatureLayerIsAllowSameLabel);
			}
		}
		protected internal bool _FeatureLayerIsAllowSameLabel;

		/// <summary>
		/// The engine's integer is cast to the enum unchecked, so a value outside
		/// LabelArrangementType's members still comes back as that number.
		/// </summary>
		LabelArrangementType IFeatureLayer.LabelArrangementType
		{
			get {
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				int labtype = 0;
				VC.GetFeatureLayerLabelArrangementType(ref labtype);
				return (LabelArrangementType)(labtype);
			}
			set {
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerLabelArrangementType((int)value);
			}
		}

		int IFeatureLayer.LabelLevel
		{
			get {
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				int level = 0;
				VC.GetFeatureLayerLabelLevel(ref level);
				return level;
			}
			set {
				VCToNetUpgrade.ActivateMap(this._Map);
				VCToNetUpgrade.ActivateLayer(this);
				VC.SetFeatureLayerLabelLevel(value);
			}
		}


		#endregion

		#region IFeatureLayer 成员


		/// <summary>
		/// Uses no map or layer activation, so the count refers to the style the engine currently
		/// has selected. -1 means nothing was written.
		/// </summary>
		int IFeatureLayer.GetFeatureStyleLineStyleSymbolCount
		{
			get {
				int count = -1;
				VC.GetFeatureStyleLineStyleSymbolCount(ref count);
				return count;
			}
		}
		void IFeatureLayer.SetFeatureStyleLineStyleSymbolWidth(int nSymbol, int width)
		{
			VC.SetFeatureStyleLineStyleSymbolWidth(nSymbol, width);
		}

		int IFeatureLayer.GetFeatureStyleLineStyleSymbolWidth(int nSymbol)
		{
			int width = -1;
			VC.GetFeatureStyleLineStyleSymbolWidth(nSymbol, ref width);
			return width;
		}

		/// <summary>
		/// Colours cross to the engine as Color.ToArgb integers. For example, Color.Red becomes
		/// 0xFFFF0000 (-65536).
		/// </summary>
		void IFeatureLayer.SetFeatureStyleLineStyleSymbolColor(int nSymbol, System.Drawing.Color color)
		{
			VC.SetFeatureStyleLineStyleSymbolColor(nSymbol, color.ToArgb());
		}

		System.Drawing.Color IFeatureLayer.GetFeatureStyleLineStyleSymbolColor(int nSymbol)
		{
			// If the engine writes nothing, 0 becomes Color.FromArgb(0), which is a fully
			// transparent black.
			int color = 0;
			VC.GetFeatureStyleLineStyleSymbolColor(nSymbol, ref color);
			return System.Drawing.Color.FromArgb(color);
		}

		#endregion
	}
}
