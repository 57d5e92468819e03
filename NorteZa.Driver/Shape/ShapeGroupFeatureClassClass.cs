/*
 * FeatureClassClass subclass for Shape handles that only passes InPtr and Used to the base.
 */
using NorteZa.Base;
using NorteZa.Carto;

namespace NorteZa.Driver.Shape
{
    class ShapeGroupFeatureClassClass : FeatureClassClass
    {
        public ShapeGroupFeatureClassClass(int InPtr, bool Used) : base(InPtr, Used) { }
    }
}
