// Parallel WinForms tests crash or hang Mono, and the program keeps its state in statics.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
