using Xunit;

// The tests share one Windows Forms message loop, the display and data folders: one class at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
