using NorteZa.Carto;

namespace NorteZa.Driver
{

    /// <summary>
    /// This interface defines the behavior of data handling operations that open data classes by name.
    /// </summary>
    public interface IDataFactory
    {
        /// <summary>
        /// Opens the data class with the given name.
        /// </summary>
        /// <param name="Name">The name of the data class to open.</param>
        /// <returns>The opened data class.</returns>
        IClass Open(string Name);
    }
}
