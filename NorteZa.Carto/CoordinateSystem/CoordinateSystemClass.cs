/*
 * Thin wrappers that carry an engine handle for a coordinate system and for a Gauss projection. A
 * coordinate system can also hold a projection object, which stays null until Pro is set.
 */
namespace NorteZa.CoordinateSystem
{
    /// <summary>
    /// 坐标系的接口；Handle是引擎中坐标系的句柄
    /// </summary>
    public interface ICoordinateSystem
    {
        int Handle { get; }
        IProjection Pro { get; set; }
    }

    /// <summary>
    /// 投影的接口；Handle是引擎中投影的句柄
    /// </summary>
    public interface IProjection
    {
        int Handle { get; }
    }

    public class CoordinateSystemClass : ICoordinateSystem
    {
        protected internal int _Handle;
        protected internal IProjection _Pro;

        public CoordinateSystemClass(int Handle)
        {
            _Handle = Handle;
        }

        #region ICoordinateSystem 成员

        /// <summary>
        /// Implemented explicitly, so Handle and Pro can be reached only through the interface, not
        /// through a CoordinateSystemClass variable.
        /// </summary>
        int ICoordinateSystem.Handle
        {
            get { return _Handle; }
        }

        IProjection ICoordinateSystem.Pro
        {
            get { return _Pro; }
            set { _Pro = value; }
        }
        #endregion
    }

    /// <summary>
    /// 高斯投影
    /// </summary>
    public class Projection_GaussClass : IProjection
    {
        protected internal int _Handle;

        /// <summary>
        /// The handle is stored as given; nothing here checks it.
        /// </summary>
        public Projection_GaussClass(int Handle)
        {
            _Handle = Handle;
        }

        #region IProjection 成员

        int IProjection.Handle
        {
            get { return _Handle; }
        }
        #endregion
    }
}
