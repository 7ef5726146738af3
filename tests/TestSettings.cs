using Xunit;

// The proxy tests share port 119 and the window tests share Mono's one message loop, so tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
