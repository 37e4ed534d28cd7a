/*
 * Tests the registry-backed inventory methods by writing keys through Registro into the test
 * registry. The returned tables are then flattened to strings by Linhas and checked.
 */
using SolmeRex.Classes;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace SolmeRex.Tests
{
    public class ComputadorInfoTests
    {
        private static string[] Linhas(DataTable tabela)
        {
            // Joins each row's cells with a space, so ("JDK", "17.0.9") becomes "JDK 17.0.9" and
            // an empty version leaves a trailing space.
            return tabela.Rows.Cast<DataRow>().Select(linha => string.Join(" ", linha.ItemArray)).ToArray();
        }

        [Fact]
        public void VersaoFrameworkLeAsChavesVESuasSubchaves()
        {
            Registro.Escreve(@"Microsoft\NET Framework Setup\NDP\v3.5", "Version", "3.5.30729.4926");
            Registro.Escreve(@"Microsoft\NET Framework Setup\NDP\v4\Full", "Version", "4.7.03190");
            // CDF does not start with "v", so its version must be absent.
            Registro.Escreve(@"Microsoft\NET Framework Setup\NDP\CDF\v4.0", "Version", "4.0.0.0");
            string[] versoes = Linhas(new ComputadorInfo().RetornaVersaoFramework());
            Assert.Contains("3.5.30729.4926", versoes);
            Assert.Contains("4.7.03190", versoes);
            Assert.DoesNotContain("4.0.0.0", versoes);
        }

        [Fact]
        public void NavegadoresTrazemAVersaoDoProgramaQueExiste()
        {
            string programa = typeof(frmPrincipal).Assembly.Location;
            Registro.Escreve(@"Clients\StartMenuInternet\instalado.exe", "", "Instalado");
            Registro.Escreve(@"Clients\StartMenuInternet\instalado.exe\shell\open\command", "", "\"" + programa + "\"");
            // This key has no default value, so the name falls back to "removido.exe". Its path
            // does not exist, so the version is empty, giving "removido.exe ".
            Registro.Escreve(@"Clients\StartMenuInternet\removido.exe\shell\open\command", "", "\"/nao/existe/removido.exe\"");
            string[] navegadores = Linhas(new ComputadorInfo().RetornaNavegadoresInstalados());
            Assert.Contains("Instalado " + FileVersionInfo.GetVersionInfo(programa).ProductVersion, navegadores);
            Assert.Contains("removido.exe ", navegadores);
        }

        [Fact]
        public void JavaListaAsVersoesDeCadaChaveENadaSemJavaSoft()
        {
            // Deleting the tree first checks that a missing JavaSoft key gives no rows. The
            // expected order afterwards follows chavesJava: the Java Runtime Environment row comes
            // before the JDK row.
            Registro.Apaga("JavaSoft");
            Assert.Empty(new ComputadorInfo().RetornaJavaVersion().Rows);
            Registro.Escreve(@"JavaSoft\Java Runtime Environment\1.8.0_401", "JavaHome", "/opt/jre8");
            Registro.Escreve(@"JavaSoft\JDK\17.0.9", "JavaHome", "/opt/jdk17");
            Assert.Equal(new[] { "Java Runtime Environment 1.8.0_401", "JDK 17.0.9" }, Linhas(new ComputadorInfo().RetornaJavaVersion()));
        }
    }
}
