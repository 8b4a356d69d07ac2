using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;


[assembly: AssemblyTitle("SYDAFEN.Common.Domain")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Contoso Ltd.")]
[assembly: AssemblyProduct("SYDAFEN.Common.Domain")]
[assembly: AssemblyCopyright("Copyright © 2016 Contoso Ltd.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.0.8609.14881")]
[assembly: AssemblyFileVersion("1.0.8609.14881")]

[assembly: ComVisible(false)]
[assembly: Guid("a4cb33e3-e179-4213-ac14-f7ed17be2198")]
