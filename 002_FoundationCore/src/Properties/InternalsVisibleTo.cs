using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Foundation.Core.Tests")]
