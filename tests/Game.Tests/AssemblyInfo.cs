// The engine stand-in keeps one frame loop and object registry per process, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
