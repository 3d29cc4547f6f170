using Xunit;

// The data classes share one static connection and WinForms wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
