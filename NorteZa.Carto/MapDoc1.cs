using System.Text;

namespace NorteZa.Carto
{
   /// <summary>
   /// 提供加载地图文档的接口
   /// </summary>
   public class  MapDoc1 
    {
        /// <summary>
        /// 打开文档
        /// </summary>
        /// <param name="file">文档的相对路径</param>
        /// <param name="MapName">名称</param>
        /// <returns>完成的地图对象</returns>
        public static Map Open(string file,string MapName)
       {

            Map Map = new Map(MapName);
            VCToNetUpgrade.ActivateMap(Map);
            // Activating the map before the load makes the document's content go into this map
            // object, and activating it again afterwards keeps it as the current map for later
            // calls.
            VC.FromKmd(new StringBuilder(file));
            VCToNetUpgrade.ActivateMap(Map);
            
            return Map;
       }

        /// <summary>
        /// 保存文档
        /// </summary>
        /// <param name="Map">地图对象</param>
        /// <param name="file">文档路径</param>
        /// <returns>是否成功</returns>
        public static bool Save(Map Map, string file)
        {
            // The save writes whichever map is active, so this map must be activated first.
            VCToNetUpgrade.ActivateMap(Map);
            return VC.SaveKmd(new StringBuilder(file));
        }


    }
}
