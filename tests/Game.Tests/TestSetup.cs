using Xunit;

// The engine stand-in's world (objects, clock, windows) is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
