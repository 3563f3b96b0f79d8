using Xunit;

// The program's singletons and windows live on one thread, so no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
