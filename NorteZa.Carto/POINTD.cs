namespace NorteZa.Carto
{
    /// <summary>
    /// 双精度坐标点
    /// </summary>
    public struct POINTD
    {
        /// <summary>
        /// X坐标
        /// </summary>
        public double X;

        /// <summary>
        /// Y坐标
        /// </summary>
        public double Y;
    };
}
