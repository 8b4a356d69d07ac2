using Xunit;

// Mono crashes now and then when test classes run at once (and WinForms wants one thread): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
