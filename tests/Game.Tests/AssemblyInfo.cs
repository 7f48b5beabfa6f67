using Xunit;

// The engine stand-in's frame loop and the client's singletons are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
