// Names that some files qualify from the root namespace "Login" while they sit in namespace MideZa_Management_Suite.
global using ControlLibrary = Login.ControlLibrary;
global using Libraries = Login.Libraries;
// Library classes that some pages name with the JALDANIX prefix.
global using JALDANIXIniReader = Login.Libraries.Reader.VSIIniReader;
global using JALDANIXManagementLibrary = Login.Libraries.Management.VSIManagementLibrary;
global using JALDANIXStartTestReturnCode = Login.Libraries.Management.Enums.VSIStartTestReturnCode;
