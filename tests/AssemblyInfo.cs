using Xunit;

// The saved panel setup test points the user-data folder elsewhere through the environment,
// which every component reads; so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
