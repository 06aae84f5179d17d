// The library keeps settings in static members (Common, Manager), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
