/*
 * Holds one static integer handle, ActiveDrawInptr, shared process-wide and starting at zero.
 */
namespace NorteZa.Carto
{
    public class MapWork
    {

        /// <summary>
        /// 活动的图案句柄
        /// </summary>
        public static int ActiveDrawInptr=0;

        public MapWork()
        {
        }
       
    }

}
