// Parallel WinForms tests crash or hang Mono, and the library keeps its state in statics.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
