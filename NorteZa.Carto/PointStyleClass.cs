/*
 * Point style for one render, or for one group value of a group render. It applies a system point
 * style by id only after ActivateStyle has made that style current.
 */
using System;
using System.Text;
using NorteZa.Style;
using NorteZa.Carto.Render;

namespace NorteZa.Carto
{
    public class PointStyleClass : IPointStyle
    {
        protected internal IFeatureLayerRender _Render;
        protected internal StringBuilder _GroupValue;

        internal PointStyleClass(IFeatureLayerRender Render,StringBuilder GroupValue)
        {
            _Render = Render;
            _GroupValue = GroupValue;
        }
        #region IPointStyle 成员

        bool IPointStyle.FromSystemStyle(int nId)
        {
            // If the render or group value cannot be activated, nothing is set and false is
            // returned; otherwise the engine's result is passed through.
            if (!VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                return false;
            }
            return VC.SetFeatureStylePointSystemStyle(nId);
        }
        #endregion
        #region IStyle 成员

        StyleType IStyle.Type
        {
            get { return StyleType.PointStyle; }
        }
        #endregion
    }
}
