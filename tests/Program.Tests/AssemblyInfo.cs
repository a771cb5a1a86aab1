using Xunit;

// The event bus and the WinForms controls are shared by the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
