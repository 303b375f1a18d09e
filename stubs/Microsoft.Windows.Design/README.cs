// Stand-in for Visual Studio's WPF designer extensibility (Microsoft.Windows.Design): the host
// program that loads the design-time assemblies 002 and 003. It is not rebuilt; this project holds
// only the types and members that 002 and 003 call.
