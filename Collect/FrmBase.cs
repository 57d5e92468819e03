/*
 * Plain form base holding two public double fields, cx and cy, both starting at zero.
 */
using System.Windows.Forms;

namespace Collect
{
    public partial class FrmBase : Form
    {
        public double cx = 0;
        public double cy = 0;

        public FrmBase()
        {
            InitializeComponent();
        }
    }
}
