/*
 * Describes one raster band file together with its display scale limits. The constructors store
 * the full path and the scales. Ini then splits the path at its last backslash into a directory
 * part and a file name, and uses the file name as both name and caption. After that, every
 * property is a plain read/write field.
 */
using System;

namespace NorteZa.Carto
{
    public class RasterBandClass: IRasterBand
    {
         protected internal string _Name;
        protected internal string _Caption;
        protected internal string _Path;
        protected internal double _MinScale;
        protected internal double _MaxScale;
        protected internal string _FileLocation;

         private void  Ini()
        {
            // An empty location leaves the name, caption and path null.
            if(_FileLocation == "")
            {
                return;
            }
            // LastIndexOf returns -1 when there is no backslash, which makes pos 0: the name
            // becomes the whole string and the path is empty. For C:\maps\a.tif the last backslash
            // is at 7, so pos is 8, the name is a.tif and the path is C:\maps\ with its trailing
            // backslash.
            int pos = this._FileLocation.LastIndexOf("\\") + 1;
            this._Name = this._FileLocation.Substring(pos);
            this._Caption = this._FileLocation.Substring(pos);
            this._Path = this._FileLocation.Substring(0, pos);
        }

        public RasterBandClass(string FileLocation)
        {
            this._FileLocation = FileLocation;
            this._MinScale = 0;
            this._MaxScale = 0;
            
            Ini();
        }
        public RasterBandClass(string FileLocation, double MinScale, double MaxScale)
        {
            this._FileLocation = FileLocation;
            this._MinScale = MinScale;
            this._MaxScale = MaxScale;
            Ini();
        }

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
    }
}
