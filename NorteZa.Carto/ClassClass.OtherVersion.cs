/*
 * Holds a vector dataset's type, name, source and file type together with the map and layer it
 * belongs to, and exposes the first four read-only through explicit IClass members. The fields are
 * protected internal so that other types in the assembly can read map and layer and activate them
 * before calling VC.
 */
using System;

namespace NorteZa.Carto
{
    /// <summary>
    /// 矢量分层的派生类描述，便于内部交流各个派生类之间的数据
    /// </summary>
    public class ClassClass:IClass
    {
        /// <summary>
        /// 矢量分层类型
        /// </summary>
        protected internal ClassType _Type;

        /// <summary>
        /// 数据集名称
        /// </summary>
        protected internal System.String _Name;

        /// <summary>
        /// 数据集来源
        /// </summary>
        protected internal System.String _Source;

        /// <summary>
        /// 数据集文件类型
        /// </summary>
        protected internal System.String _FileType;

        /// <summary>
        /// Activated with layer by FeatureClass and FieldsClass before their VC calls, because
        /// those calls take no map or layer argument.
        /// </summary>
        protected internal Map map;

        protected internal ILayer layer;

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
            get { return _Source; }
        }

        string IClass.FileType
        {
            get { return _FileType; }
        }
    };
};
