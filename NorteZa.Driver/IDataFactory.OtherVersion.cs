namespace NorteZa.Driver
{
    using NorteZa.Carto;
    using NorteZa.Geometry;

    /// <summary>
    /// Data factory opens a class by its name.
    /// </summary>
    public interface IDataFactory
    {
        /// <summary>
        /// Returns the class for Name.
        /// </summary>
        IClass Open(string Name);
    }

}
