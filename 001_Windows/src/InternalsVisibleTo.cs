// The tests reach the internal arithmetic (AngleMath, TickMath) that touches no WPF type.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValmeMex.Tests")]
