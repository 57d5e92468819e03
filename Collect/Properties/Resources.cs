/*
 * Gives lazy access to the assembly's "Collect.Properties.Resources" resources. The
 * ResourceManager is made on first read and cached in a static field. Culture is only stored for
 * callers and starts as null.
 */
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Collect.Properties
{
    internal class Resources
    { 
		#region 构造函数
		internal Resources()
		{
		}
		#endregion

		#region 变量定义
		private static ResourceManager _resMgr;
		private static CultureInfo _resCulture;
		#endregion

		#region 属性定义
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(_resMgr, null))
				{
					var temp = new ResourceManager("Collect.Properties.Resources", typeof(Resources).Assembly);
					_resMgr = temp;
				}
				return _resMgr;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return _resCulture;
			}
			set
			{
				_resCulture = value;
			}
		}
		#endregion
	}
}
