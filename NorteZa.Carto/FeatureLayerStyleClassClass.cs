/*
 * Keeps a feature layer's styles in step with its renderer, using the parallel lists listString
 * and listStyle, where a field value and its style share one index. A simple render holds one
 * style under one key, and a unit render holds one style per distinct field value. OnFieldString
 * switches to unit render and gives each group record's value a random style through OnSetStyle.
 * An empty field instead goes through OnRenderType(SimpleRender), which clears the field and
 * applies one random style.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Text;
using NorteZa.Geometry;
using NorteZa.Style;
using System.Drawing;

namespace NorteZa.Carto
{
    internal class FeatureLayerStyleClassClass : FeatureLayerStyleClass
    {

        /// <summary>
        /// Shared by all instances, so styles made in quick succession draw from one sequence
        /// instead of separately seeded generators.
        /// </summary>
        private static readonly Random random = new Random();

        private IFeatureLayer MeLayer;
        public FeatureLayerStyleClassClass(IFeatureLayer Layer)
        {

            _Type = StyleType.FeatureLayerStyleClass;
            _RenderType = RenderType.SimpleRender;
            listString = new List<string>();
            listStyle = new List<IStyle>();
            MeLayer = Layer;
        }

        /// <summary>
        /// Chooses the style kind from the geometry type of the layer's class. It returns null for
        /// GeometryType.Geometry and for any type not listed. Random.Next() is never negative, so
        /// the alpha byte passed to Color.FromArgb stays between 0 and 127; for example, 0x40FF0000
        /// gives alpha 64 and red 255.
        /// </summary>
        private IStyle GetRandomStyle()
        {
            IStyle Style = null;

            // The cast throws InvalidCastException if the layer's Class is not an IFeatureClass.
            IFeatureClass Classss = (IFeatureClass)this.MeLayer.Class;

            switch (Classss.GeometryType)
            {

                case GeometryType.Geometry:
                    Style = null;
                    break;
                case GeometryType.GeometryPoint:
                    IPointStyle tt = new PointStyleClass();
                    tt.Color = Color.FromArgb(random.Next());
                    tt.SystemStyle = 0;
                    Style = tt;
                    break;
                case GeometryType.GeometryMPoint:
                    IPointStyle tt1 = new PointStyleClass();
                    tt1.Color = Color.FromArgb(random.Next());
                    tt1.SystemStyle = 0;
                    Style = tt1;
                    break;
                case GeometryType.GeometryArea:
                    IPolygonStyle p = new PolygonStyleClass();
                    p.Color = Color.FromArgb(random.Next());
                    p.LineStyle.Color = Color.FromArgb(random.Next());
                    p.LineStyle.LineWidth = 1;
                    Style = p;
                    break;
                case GeometryType.GeometryRiver:
                    IPolylineStyle ss = new PolylineStyleClass();
                    ss.Color = Color.FromArgb(random.Next());
                    ss.LineWidth = 1;
                    Style = ss;
                    break;
            }
            return Style;
        }

		/// <summary>
		/// In simple render the lists are rebuilt to hold only this pair. In unit render a new
		/// value is appended and sent with the flag true, while a known value has its style
		/// replaced and is sent with the flag false.
		/// </summary>
		public override void OnSetStyle(string FieldValue, IStyle Style)
        {
            VCToNetUpgrade.ActivateMap(MeLayer.Map);
            VCToNetUpgrade.ActivateLayer(MeLayer);
            if (base._RenderType == RenderType.SimpleRender)
            {
                listString = new List<string>();
                listStyle = new List<IStyle>();
                listString.Add(FieldValue);
                listStyle.Add(Style);

                VCToNetUpgrade.SetLayerStyle(MeLayer, Style, _RenderType, false, "");

            }
            else
            {
                if (!this.listString.Contains(FieldValue))
                {

                    listString.Add(FieldValue);
                    listStyle.Add(Style);
                    VCToNetUpgrade.SetLayerStyle(MeLayer, Style, _RenderType, true, FieldValue);
                }
                else
                {
                    

                    // The loop visits every index rather than stopping at the first match, and any
                    // index whose value matches gets the new style.
                    for (Int32 i = 0; i < listString.Count; i++)
                    {
                        if (listString[i] == FieldValue)
                        {
                            listStyle[i] = Style;

                        }
                    }
                    VCToNetUpgrade.SetLayerStyle(MeLayer, Style, _RenderType, false, FieldValue);
                }
            }
            
        }

        /// <summary>
        /// The base handler runs first. Only SimpleRender gets extra work here; other types reach
        /// the base alone.
        /// </summary>
        public override void OnRenderType(RenderType type)
        {
            base.OnRenderType(type);
            switch (type)
            {
                case RenderType.SimpleRender:
                    this._FieldString = "";
                    VC.SetFeatureLayerSimpleRender();
                    OnSetStyle("", GetRandomStyle());
                    break;

            }
        }

        public override void OnFieldString(string Field)
        {
            VCToNetUpgrade.ActivateMap(MeLayer.Map);
            VCToNetUpgrade.ActivateLayer(MeLayer);
            // An empty field name means no grouping, so the layer goes back to a single random
            // style.
            if (Field != "")
            {
                base._RenderType = RenderType.UnitRender;
                Int32 RefIndex = -1;
                Int32 Count = -1;
                StringBuilder s = null;

                if (VC.GetFiledIndex(new StringBuilder(Field),ref RefIndex ))
                {
                    VC.SetFeatureLayerGroupRender(RefIndex);
                    // The new unit renderer starts with no values, so entries of an earlier field
                    // or render are dropped and every value of this field is added to it.
                    listString = new List<string>();
                    listStyle = new List<IStyle>();
                    Int32 Count1 = -1;
                    VC.GetFeatureLayerRecordCount(ref Count1);
                    // The buffer is sized to the full record count, because the group record count
                    // is only known after the call; it keeps one element for an empty layer or a
                    // failed count.
                    Int32[] Records = new Int32[Math.Max(Count1, 1)];
                    // Count is filled in by the call, and the loop reads Records up to that count,
                    // starting from the element passed by ref.
                    if (VC.GetGroupRecords(RefIndex, ref Count, ref Records[0]))
                    {
                        for (Int32 i = 0; i < Count; i++)
                        {

                            VC.SelectRecord(Records[i]);
                             // The value is read into a new 255-character buffer for each record.
                             s = new StringBuilder(255);
                            VC.GetValueAsString(RefIndex, s);
                            // Because _RenderType is already UnitRender, a value seen earlier only
                            // has its style replaced, so each distinct value ends up with one
                            // entry.
                            OnSetStyle(s.ToString(), this.GetRandomStyle());
                        }
                    }
                }
            }
            else
            {
                OnRenderType(RenderType.SimpleRender);
            }

        }



    }

}
