// The client's managers are process-wide singletons (the engine's frame loop, NetManager, Globals):
// the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
