/*
 * Wraps a handle from KSPDataFactory.Open in FeatureClassClass and adds IKSPFeatureClass, with no
 * members of its own.
 */
using NorteZa.Base;
using NorteZa.Carto;
using System.Windows;
using System.Windows.Forms;

namespace NorteZa.Driver.KSP
{
    class KSPFeatureClassClass : FeatureClassClass, IKSPFeatureClass
    {
        public KSPFeatureClassClass(int InPtr, bool Used) : base(InPtr, Used) { }
    }
}
