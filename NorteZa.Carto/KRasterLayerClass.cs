/*
 * Wraps an integer handle as an IKRasterLayer, and every ILayer member passes that handle to a VC
 * function and turns the result into a .NET value. Open is the entry point: it turns a file name
 * into a handle and wraps it. The m_Used flag, set at construction, decides whether the finalizer
 * passes the handle to VC.KWG_LAYER_DELETE.
 */
using System;
using System.Text;
using NorteZa.Base;

namespace NorteZa.Carto
{
    public class KRasterLayerClass :  NorteZaPtrClass,IKRasterLayer
    {

        #region 静态方法

        /// <summary>
        /// 打开一个指定名称的KHiRasterLayer
        /// </summary>
        /// <param name="KRasterName">KHiRasterLayer文件名，应该包含路径名和扩展名.kflr</param>
        /// <returns></returns>
        public static IKRasterLayer Open(String KRasterName)
        {
            int handle = VC.KWG_KRASTER_OPEN(new StringBuilder(KRasterName));
            // Only a positive handle counts as opened; zero or a negative value makes Open return
            // null, so callers must check for null before using the layer.
            if (handle > 0)
            {
                // Passing false for Used means this instance's finalizer will hand the handle to
                // VC.KWG_LAYER_DELETE.
                return new KRasterLayerClass(handle,false );
            }
            else
            {
                return null;
            }

        }
        #endregion


        #region 构造

        /// <summary>
        /// When Used is true, the finalizer skips VC.KWG_LAYER_DELETE, so m_Used decides which
        /// wrapper, if any, makes that call for the handle.
        /// </summary>
        public KRasterLayerClass(int InPtr,bool Used)
        {
            m_InPtr = InPtr;   
            m_Used = Used;
        }

        ~KRasterLayerClass()
        {
            if (!m_Used)
            {
                VC.KWG_LAYER_DELETE(m_InPtr);
            }
        }
        #endregion
        #region ILayer Members

        LayerType ILayer.Type
        {
            get
            {
                return LayerType.KRasterLayer;
            }
        }

        string ILayer.Name
        {
            get
            {
                // The 256-character StringBuilder is passed to VC.KWG_LAYER_GET_NAME as a buffer,
                // and its text after the call is returned; Caption is read the same way.
                StringBuilder lpstrName = new StringBuilder(256);
                VC.KWG_LAYER_GET_NAME(m_InPtr,lpstrName );
                return lpstrName.ToString();
            }
        }
        

        string ILayer.Caption
        {
            get
            {
                StringBuilder lpstrCaption = new StringBuilder(256);
                VC.KWG_LAYER_GET_CAPTION(m_InPtr, lpstrCaption);
                return lpstrCaption.ToString();
            }
            set
            {
                // A null value gives an empty StringBuilder rather than an exception, because the
                // StringBuilder constructor treats a null string as empty.
                StringBuilder lpstrCaption = new StringBuilder(value);
                VC.KWG_LAYER_SET_CAPTION(m_InPtr, lpstrCaption);
            }
        }

        bool ILayer.Visible
        {
            get
            {
                return VC.KWG_LAYER_GET_VISIBLE(m_InPtr);
            }
            set
            {
                VC.KWG_LAYER_SET_VISIBLE(m_InPtr, value);
            }
        }

        Map ILayer.Map
        {
            get
            {
                int map = VC.KWG_LAYER_GET_MAP(m_InPtr);
                // The map handle is wrapped with true as the second argument, unlike Open, which
                // passes false.
                return new Map(map,true);
            }
        }

        double ILayer.MaxVisibleScale
        {
            get
            {
                // d starts at 0 and is passed by ref, so 0 comes back unless
                // VC.KWG_LAYER_GET_MAXSCALE writes to it; MinVisibleScale is read the same way.
                double d = 0;
                VC.KWG_LAYER_GET_MAXSCALE(m_InPtr, ref d);
                return d;
            }
            set
            {
                VC.KWG_LAYER_SET_MAXSCALE(m_InPtr, value);
            }
        }

        double ILayer.MinVisibleScale
        {
            get
            {
                double d = 0;
                VC.KWG_LAYER_GET_MINSCALE(m_InPtr, ref d);
                return d;
            }
            set
            {
                VC.KWG_LAYER_SET_MINSCALE(m_InPtr, value);
            }
        }

        IClass ILayer.Class
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        #endregion
    }
}
