/*
 * Holds a raster band's name, caption, folder path and display scale range as plain fields behind
 * the IRasterBand properties. Each constructor stores the file location and the scales, then calls
 * Ini, which splits the location at its last backslash into name, caption and path. After
 * construction the properties are independent: setting one never changes _FileLocation or the
 * others.
 */
using System;
using NorteZa.Base;

namespace NorteZa.Carto
{
    public class RasterBandClass : IRasterBand
    {
        #region field
        /// <summary>
        /// 名称
        /// </summary>
        protected internal string _Name;
        /// <summary>
        /// 标题
        /// </summary>
        protected internal string _Caption;
        /// <summary>
        /// 路径，例如"C:\\temp\\"
        /// </summary>
        protected internal string _Path;
        /// <summary>
        /// 最小显示比例尺
        /// </summary>
        protected internal double _MinScale;
        /// <summary>
        /// 最大显示比例尺
        /// </summary>
        protected internal double _MaxScale;

        /// <summary>
        /// 文件名（含路径）
        /// </summary>
        protected internal string _FileLocation;

        private void Ini()
        {
            // An empty location returns early and leaves _Name, _Caption and _Path null; a null
            // location is not caught here and throws NullReferenceException at LastIndexOf.
            if(_FileLocation == "")
                return;
            // The index is one past the last backslash. For C:\temp\a.tif the last backslash is at
            // 7, so the index is 8, Name and Caption become a.tif, and Path becomes C:\temp\. With
            // no backslash the index is 0, so Name is the whole string and Path is empty.
            int index = _FileLocation.LastIndexOf("\\") + 1;
            _Name = _FileLocation.Substring(index);
            _Caption = _FileLocation.Substring(index);
            _Path = _FileLocation.Substring(0, index);
        }

        #endregion

        #region construct

        public RasterBandClass(string FileLocation)
        {
            _FileLocation = FileLocation;
            // A minimum and maximum scale of zero is the default when no range is given.
            _MinScale = 0.0;
            _MaxScale = 0.0;
            // Ini must run after _FileLocation is assigned, because it reads only that field.
            Ini();
        }
        
        public RasterBandClass(string FileLocation, double MinScale, double MaxScale)
        {
            _FileLocation = FileLocation;
            _MinScale = MinScale;
            _MaxScale = MaxScale;
            Ini();
        }

        #endregion

        #region IRasterBand成员

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
            }
        }

        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }
        }

        public double MinScale
        {
            get
            {
                return _MinScale;
            }
            set
            {
                _MinScale = value;
            }
        }

        public double MaxScale
        {
            get
            {
                return _MaxScale;
            }
            set
            {
                _MaxScale = value;
            }
        }

        #endregion
    }
}
