/*
 * Checks that a host that does not resolve yields only the resolution message, with no header or
 * hop lines.
 */
using SolmeRex.Classes;
using Xunit;

namespace SolmeRex.Tests
{
    public class TraceRouteTests
    {
        [Fact]
        public void EnderecoQueNaoResolveDaAMensagemESemSaltos()
        {
            Assert.Equal("Não foi possível resolver o nome do destino nao.existe.example.\n", new TraceRoute().Tracert("nao.existe.example", 3));
        }
    }
}
