/*
 * Gathers an inventory of the local machine. The OS caption, processor name, core and
 * logical-processor counts and RAM figures come from WMI through Consulta. Installed .NET
 * Framework versions, browsers and Java versions are read from HKLM registry keys into
 * string-column DataTables built by NovaTabela, and running process names come from Process.
 * Registry readers pass possibly-null keys through SubChaves, so a missing key gives an empty
 * table instead of an exception. Apart from the fixed Java key list, nothing is kept between
 * calls; each method queries afresh.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;

namespace SolmeRex.Classes
{
    public class ComputadorInfo
    {
        private static readonly string[] chavesJava = { "Java Runtime Environment", "Java Development Kit", "JRE", "JDK" };

        public string RetornaSistemaOperacional()
        {
            // Only the first instance returned is read; if WMI returns none, indexing [0] throws.
            return Consulta("Caption", "Win32_OperatingSystem")[0]["Caption"].ToString();
        }

        public string RetornaProcessador()
        {
            // On a machine with several processor instances, only the first one's name is
            // reported.
            return Consulta("Name", "Win32_Processor")[0]["Name"].ToString();
        }

        public int RetornaQtdProcessadorCores()
        {
            // Sums over every processor instance, so two 8-core sockets give 16.
            return Consulta("NumberOfCores", "Win32_Processor").Sum(processador => Convert.ToInt32(processador["NumberOfCores"]));
        }

        public int RetornaQtdProcessadoresLógicos()
        {
            return Consulta("NumberOfLogicalProcessors", "Win32_Processor").Sum(processador => Convert.ToInt32(processador["NumberOfLogicalProcessors"]));
        }

        public double RetornaMemoriaRam()
        {
            // TotalVisibleMemorySize is in kilobytes, so two divisions by 1024 give GB: 16,676,000
            // KB is about 15.9 GB and rounds to 16. Math.Round rounds halves to even.
            return Math.Round(Convert.ToDouble(Consulta("TotalVisibleMemorySize", "Win32_OperatingSystem")[0]["TotalVisibleMemorySize"]) / 1024 / 1024);
        }

        public double RetornaMemoriaRamLivrePorcentagem()
        {
            // MemoriaRamLivre is a fraction from 0 to 1, so 0.374 becomes 37.
            return Math.Round(MemoriaRamLivre() * 100);
        }

        public double RetornaMemoriaRamUsadaNoMomentoPorcentagem()
        {
            // Runs its own WMI query, so together with the free percentage it need not total
            // exactly 100.
            return Math.Round((1 - MemoriaRamLivre()) * 100);
        }

        public string RetornaProcessosAbertos()
        {
            // A program with several running instances appears once per instance.
            return string.Join(", ", Process.GetProcesses().Select(processo => processo.ProcessName));
        }

        public DataTable RetornaVersaoFramework()
        {
            DataTable tabela = NovaTabela("versao");
            using (RegistryKey ndp = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"))
            {
                // Only subkeys beginning with a lowercase "v", such as v3.5 or v4, are read; a
                // subkey like CDF is skipped. A missing NDP key gives an empty table.
                foreach (string nome in SubChaves(ndp).Where(nome => nome.StartsWith("v")))
                {
                    using (RegistryKey versao = ndp.OpenSubKey(nome))
                    {
                        // Adds the version key's own Version, then that of each direct child, such
                        // as v4\Client and v4\Full. Only one level down is read, and equal
                        // versions give duplicate rows.
                        AdicionaVersao(tabela, versao);
                        foreach (string subNome in versao.GetSubKeyNames())
                        {
                            using (RegistryKey subVersao = versao.OpenSubKey(subNome))
                            {
                                AdicionaVersao(tabela, subVersao);
                            }
                        }
                    }
                }
            }
            return tabela;
        }

        public DataTable RetornaNavegadoresInstalados()
        {
            DataTable tabela = NovaTabela("nome", "versao");
            using (RegistryKey navegadores = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet"))
            {
                foreach (string nome in SubChaves(navegadores))
                {
                    using (RegistryKey navegador = navegadores.OpenSubKey(nome))
                    using (RegistryKey comando = navegador.OpenSubKey(@"shell\open\command"))
                    {
                        // The command's default value with quotes removed is taken as the program
                        // path; a missing command key gives an empty path. A command with
                        // arguments after the path is not an existing file, so its version stays
                        // empty.
                        string programa = (comando?.GetValue("") ?? string.Empty).ToString().Replace("\"", string.Empty);
                        // The display name falls back to the subkey name when the key has no
                        // default value, and the version is empty unless the program file exists.
                        tabela.Rows.Add(navegador.GetValue("") ?? nome, File.Exists(programa) ? FileVersionInfo.GetVersionInfo(programa).ProductVersion : string.Empty);
                    }
                }
            }
            return tabela;
        }

        public DataTable RetornaJavaVersion()
        {
            DataTable tabela = NovaTabela("nome", "versao");
            foreach (string chave in chavesJava)
            {
                using (RegistryKey java = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\JavaSoft\" + chave))
                {
                    // Subkey names under each JavaSoft key are taken as version strings, giving
                    // rows such as ("JDK", "17.0.9").
                    foreach (string versao in SubChaves(java))
                    {
                        tabela.Rows.Add(chave, versao);
                    }
                }
            }
            return tabela;
        }

        private static ManagementBaseObject[] Consulta(string propriedades, string classe)
        {
            // Builds the WQL text by concatenation and materializes the results into an array so
            // callers can index them.
            return new ManagementObjectSearcher("SELECT " + propriedades + " FROM " + classe).Get().Cast<ManagementBaseObject>().ToArray();
        }

        private static double MemoriaRamLivre()
        {
            ManagementBaseObject sistema = Consulta("TotalVisibleMemorySize, FreePhysicalMemory", "Win32_OperatingSystem")[0];
            // Both values are in kilobytes, so the ratio has no unit: 4,000,000 / 16,000,000 =
            // 0.25.
            return Convert.ToDouble(sistema["FreePhysicalMemory"]) / Convert.ToDouble(sistema["TotalVisibleMemorySize"]);
        }

        private static DataTable NovaTabela(params string[] colunas)
        {
            DataTable tabela = new DataTable();
            foreach (string coluna in colunas)
            {
                tabela.Columns.Add(coluna);
            }
            return tabela;
        }

        private static string[] SubChaves(RegistryKey chave)
        {
            // A null key, for example a registry path that does not exist, gives an empty list.
            return chave != null ? chave.GetSubKeyNames() : new string[0];
        }

        private static void AdicionaVersao(DataTable tabela, RegistryKey chave)
        {
            // Keys without a Version value add no row.
            object versao = chave.GetValue("Version");
            if (versao != null)
            {
                tabela.Rows.Add(versao);
            }
        }
    }
}
