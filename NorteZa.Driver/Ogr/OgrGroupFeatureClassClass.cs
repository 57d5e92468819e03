/*
 * FeatureClassClass subclass for OGR that only forwards InPtr and Used.
 */
using NorteZa.Base;
using NorteZa.Carto;

namespace NorteZa.Driver.Ogr
{
    class OgrGroupFeatureClassClass : FeatureClassClass
    {
        public OgrGroupFeatureClassClass(int InPtr, bool Used) : base(InPtr, Used) { }
    }
}
