using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Launcher.Classes
{
    /// <summary>
    /// Reports whether the internet is reachable, trying a ping first and an HTTP request second.
    /// </summary>
    class InternetConnection
    {

        public  async static Task<bool> CheckForInternetConnection()
        {
            bool state = false;
            try
            {

                Logger.AddLog("Seeing if User is conected to internet");

                const string checkuri = "www.google.com.mx";
                var url =  new Uri("https://clients3.google.com/generate_204");


                try
                {
                    // chequea que tienes conexion a internet buscando si la IP esta disponible (200 milisegundos de tiempo de espera)
                    using (Ping ping = new Ping())
                    {
                        if (ping.Send(checkuri,200).Status == IPStatus.Success)
                        {
                            state = true;
                            return true;
                        }
                    }

                    // si la direccion IP no responde entonces una conexion que comprueba la URL (en milisegundos)
                    using (HttpClient hc = new HttpClient() { Timeout = TimeSpan.FromMilliseconds(200) })
                    {
                        try
                        {
                        
                            // Any completed response counts as connected, whatever its status code.
                            (await hc.GetAsync(url)).Dispose();
                            state = true;
                        }

                        catch (TimeoutException)
                        {
                        
                        }
                    }
                }

                catch
                {
                    // oops, algo salió mal, no puede encontrar la IP, no hay conexion Internet
                }


            }

            catch (System.DllNotFoundException e) 
            {
                Logger.AddLog("[System.Net] Could not load System.Net either Http or NetworkInformation. more details below\n" + e);
            }

            Logger.AddLog("Is User conected? " + state.ToString());
            return state;
        }
    }
}
