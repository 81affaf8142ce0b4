using Xunit;

// The tests share one services listener and one wrapped configuration system (tests/Shared), whose
// calls and answers each test resets: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
