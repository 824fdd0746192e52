using System.Reflection;

// Application.ProductName, the title of the program's messages.
[assembly: AssemblyProduct("Winflows")]
