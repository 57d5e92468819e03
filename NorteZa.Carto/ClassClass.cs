/*
 * Abstract base for a data class: it holds the type, name, data source and file type, exposes them
 * read-only through IClass, and keeps the map and layer used to activate the engine.
 */
namespace NorteZa.Carto
{
    using System;

    public abstract class ClassClass : IClass
    {
        #region "字段定义"
        protected internal ClassType _Type;
        protected internal string _Name = "";
        protected internal string _DataSource = "";
        protected internal string _FileType = "";
        /// <summary>
        /// Set by Map.AddLayer when the owning feature layer is added; feature cursors and
        /// DeleteFeature activate this map before their engine calls.
        /// </summary>
        protected internal Map map;
        protected internal ILayer layer;
        #endregion

        #region 接口部分

        #region IClass 成员

        ClassType IClass.Type
        {
            get { return _Type; }
        }

        string IClass.Name
        {
            get { return _Name; }
        }

        string IClass.DataSource
        {
            get { return _DataSource; }
        }

        string IClass.FileType
        {
            get { return _FileType; }
        }

        #endregion

        #endregion
    }
}
