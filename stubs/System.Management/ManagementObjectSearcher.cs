// Stand-in for Windows Management Instrumentation (System.Management) off Windows.
// Only what SolmeRex.Classes.ComputadorInfo calls: the Win32_OperatingSystem and Win32_Processor
// classes, answered from this Linux machine (/etc/os-release, /proc/meminfo, /proc/cpuinfo, lscpu).
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string consulta;

        public ManagementObjectSearcher(string queryString)
        {
            consulta = queryString;
        }

        public IEnumerable<ManagementBaseObject> Get()
        {
            // Only the class after FROM is read; the selected property list is ignored and every
            // property is filled, whereas real WMI returns only the selected ones.
            string classe = Regex.Match(consulta, @"FROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            var propriedades = new Dictionary<string, object>();
            if (classe.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, string> memoria = Campos(File.ReadAllText("/proc/meminfo"), ':');
                propriedades["Caption"] = Campos(File.ReadAllText("/etc/os-release"), '=')["PRETTY_NAME"];
                propriedades["TotalVisibleMemorySize"] = UInt64.Parse(memoria["MemTotal"].Split(' ')[0]);
                propriedades["FreePhysicalMemory"] = UInt64.Parse(memoria["MemAvailable"].Split(' ')[0]);
            }
            else if (classe.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                var processadores = Regex.Split(File.ReadAllText("/proc/cpuinfo").Trim(), @"\n\s*\n").Select(bloco => Campos(bloco, ':')).Where(campos => campos.ContainsKey("processor")).ToList();
                int cores = processadores.Where(campos => campos.ContainsKey("physical id") && campos.ContainsKey("core id")).Select(campos => campos["physical id"] + "/" + campos["core id"]).Distinct().Count();
                propriedades["Name"] = Campos(Lscpu(), ':')["Model name"];
                propriedades["NumberOfLogicalProcessors"] = (UInt32)processadores.Count;
                propriedades["NumberOfCores"] = (UInt32)(cores > 0 ? cores : processadores.Count);
            }
            // Always one object, even for several processor sockets, where WMI gives one per
            // socket. An unknown class gets an empty object here, where WMI throws.
            return new[] { new ManagementBaseObject(propriedades) };
        }

        private static Dictionary<string, string> Campos(string texto, char separador)
        {
            var campos = new Dictionary<string, string>();
            foreach (string linha in texto.Split('\n'))
            {
                int posicao = linha.IndexOf(separador);
                if (posicao > 0)
                {
                    campos[linha.Substring(0, posicao).Trim()] = linha.Substring(posicao + 1).Trim().Trim('"');
                }
            }
            return campos;
        }

        private static string Lscpu()
        {
            var inicio = new ProcessStartInfo("lscpu") { UseShellExecute = false, RedirectStandardOutput = true };
            inicio.EnvironmentVariables["LC_ALL"] = "C";
            using (Process processo = Process.Start(inicio))
            {
                return processo.StandardOutput.ReadToEnd();
            }
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> propriedades;

        internal ManagementBaseObject(Dictionary<string, object> propriedades)
        {
            this.propriedades = propriedades;
        }

        public object this[string propertyName]
        {
            get { return propriedades[propertyName]; }
        }
    }
}
