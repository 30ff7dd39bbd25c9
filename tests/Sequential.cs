using Xunit;

// PlayData, CarData and the engine are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
