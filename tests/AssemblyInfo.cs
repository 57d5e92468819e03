using Xunit;

// The engine behind NorteZa.Carto keeps one process-wide state (selected map and layer).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
