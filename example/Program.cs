// Does what a COM client does with the bridge: there is no COM here, so the class registered
// under the ProgId KNmLiqDeBD.KNmLiqDe is created directly.
// Usage: mono Example.exe host port user password
using System;
using ComBridge;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            SettlementComFacade servidor = new SettlementComFacade();
            servidor.Set_Appserver(args[0], args[1]);
            Object datosLogin;
            string error;
            int respuesta = servidor.ProgramLogin(new Object[] { args[2], args[3] }, out datosLogin, out error);
            Console.WriteLine("ProgramLogin: " + respuesta + " " + Texto(datosLogin) + " " + error);
            if (respuesta == 0 && error == "")
            {
                Console.WriteLine("BuscarFechaServidor: " + servidor.BuscarFechaServidor());
                Object salida;
                respuesta = servidor.Generic(new Object[] { "hola" }, out salida);
                Console.WriteLine("Generic: " + respuesta + " " + Texto(salida));
                respuesta = servidor.EjecutarSQL(new Object[] { "SELECT 1" }, out salida, out error);
                Console.WriteLine("EjecutarSQL: " + respuesta + " " + Texto(salida) + " " + error);
            }
            servidor.Dispose();
        }

        static string Texto(Object valor)
        {
            Object[] arreglo = valor as Object[];
            return arreglo == null ? Convert.ToString(valor) : "[" + string.Join(", ", arreglo) + "]";
        }
    }
}
