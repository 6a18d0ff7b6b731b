// Stand-in for the .NET Framework's Regasm.exe, which Mono does not have. It only checks that the
// file is a .NET assembly and reports; it writes no registry entries and no type library.
using System;
using System.Reflection;

namespace DLL_für_Com_registrieren.Stubs
{
    static class Regasm
    {
        static int Main(string[] sArgs)
        {
            if (sArgs.Length == 0)
            {
                Console.Error.WriteLine("RegAsm : error: Keine Assembly angegeben.");
                return 100;
            }

            bool bRegister = Array.IndexOf(sArgs, "/u") < 0;
            try
            {
                AssemblyName cName = AssemblyName.GetAssemblyName(sArgs[0]);
                Console.WriteLine("Typen aus " + cName.Name + " erfolgreich " + (bRegister ? "" : "de") + "registriert.");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("RegAsm : error: " + sArgs[0] + ": " + ex.GetType().Name + " " + ex.Message);
                return 100;
            }
        }
    }
}
