// Plays the COM caller of KNmSiminBD.KNmSimin:
// Caller HOST PORT USER PASSWORD COMPANY SQL
using System;
using KNmSiminBD;

// Runs one session from the command line: it logs in and, only on result 0 with an empty error (an
// unreachable server also returns 0), sets the company, prints the server date and runs the SQL.
var simin = new KNmSimin();
simin.Set_Appserver(args[0], args[1]);

int retorno = simin.ProgramLogin(new object[] { args[2], args[3] }, out object datos, out string error);
Console.WriteLine("ProgramLogin: " + retorno + " " + (error != "" ? error : string.Join(", ", (object[])datos)));
if (retorno == 0 && error == "")
{
    simin.AsignaEmpresa(new object[] { args[4] });
    Console.WriteLine("BuscarFechaServidor: " + simin.BuscarFechaServidor());
    retorno = simin.EjecutarSQL(new object[] { args[5] }, out datos, out error);
    Console.WriteLine("EjecutarSQL: " + retorno + " " + (error != "" ? error : string.Join(", ", (object[])datos)));
}
simin.Dispose();
