using Xunit;

// The program's forms, settings and autosave file are shared state of one process, as when the program runs: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
