using Xunit;

// The HairSalon tests put a writable copy of the app settings in place of the configuration system,
// which other tests read at the same time: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
