using System;

namespace NorteZa.Carto
{
    /// <summary>
    /// Ordered set of a dataset's fields; indexes start at 0.
    /// </summary>
    public interface IFields
    {
        /// <summary>
        /// 取指定序号的字段
        /// </summary>
        /// <param name="Index">字段序号，从0计</param>
        /// <returns>返回该位置的IField对象</returns>
        IField GetField(int Index);
        /// <summary>
        /// 字段数量属性
        /// </summary>
        int FieldCount { get; }

        /// <summary>
        /// 查找指定名称的字段序号
        /// </summary>
        /// <param name="Name">字段名称</param>
        /// <returns>字段序号，没找到返回-1</returns>
        int FindField(string Name);
    }
}
