/*
 * Traces the route to a host by sending ICMP echoes with a rising TTL. Each hop's reply address
 * and round-trip time are written into a tracert-style report in Portuguese.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace SolmeRex.Classes
{
    public class TraceRoute
    {
        public string Tracert(string endereco, long saltos)
        {
            IPAddress ip = null;
            try
            {
                // Only the first IPv4 address is used. A DNS failure is swallowed, so an unknown
                // name and an IPv6-only host both end in the message below.
                ip = Dns.GetHostAddresses(endereco).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            catch (SocketException)
            {
            }
            if (ip == null)
            {
                return "Não foi possível resolver o nome do destino " + endereco + ".\n";
            }

            StringBuilder texto = new StringBuilder();
            texto.AppendFormat("Rastreando a rota para {0} [{1}]\ncom no máximo {2} saltos:\n", endereco, ip, saltos);
            using (Ping ping = new Ping())
            {
                for (int ttl = 1; ttl <= saltos; ttl++)
                {
                    // Waits 3000 ms and sends 32 zero bytes with don't-fragment set. With TTL n,
                    // the router at hop n answers TtlExpired and gives its address.
                    PingReply resposta = ping.Send(ip, 3000, new byte[32], new PingOptions(ttl, true));
                    if (resposta.Status == IPStatus.TtlExpired || resposta.Status == IPStatus.Success)
                    {
                        texto.AppendFormat("{0}\t{1} ms\t{2}\n", ttl, resposta.RoundtripTime, resposta.Address);
                    }
                    else
                    {
                        // Any other status, not only a timeout, is printed as a timed-out hop.
                        texto.AppendFormat("{0}\t*\tEsgotado o tempo limite do pedido.\n", ttl);
                    }
                    // Stops as soon as the destination itself answers; otherwise it goes on until
                    // saltos hops have been tried.
                    if (resposta.Status == IPStatus.Success)
                    {
                        break;
                    }
                }
            }
            texto.Append("Rastreamento concluído.\n");
            return texto.ToString();
        }
    }
}
