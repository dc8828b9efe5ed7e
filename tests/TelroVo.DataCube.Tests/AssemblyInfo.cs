using System.Runtime.CompilerServices;

// Mono's WinForms with libgdiplus is not thread-safe: forms built by parallel test collections
// crash the test host. Run tests one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
