using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyTitle("PELRARO E50LON E50 Plugin for LonMaker")]
[assembly: AssemblyDescription("Pelraro H-Series Meter Installation Tool for use in LonMaker")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Pelraro Industries")]
[assembly: AssemblyProduct("Echelon Lon Option Card")]
[assembly: AssemblyCopyright("Copyright ©  2016 Pelraro Industries")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("9880bf4f-d785-4d67-b66e-4703e4c749f0")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.9.0.0")]
[assembly: AssemblyFileVersion("1.9.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("E50Plugin.Tests")]
