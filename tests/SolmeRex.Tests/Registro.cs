/*
 * Points Mono's registry at a fresh temporary folder for each run. Escreve creates values and
 * Apaga removes key trees, both under HKLM\SOFTWARE.
 */
using Microsoft.Win32;
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolmeRex.Tests
{
    // Mono's registry, kept in a temporary folder that only these tests write.
    static class Registro
    {
        static Registro()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "SolmeRex.Tests." + Guid.NewGuid());
            // The static constructor runs before the first Escreve or Apaga, so the folder is
            // chosen before these helpers first touch the registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", pasta);
        }

        public static void Escreve(string chave, string nome, object valor)
        {
            // CreateSubKey creates any missing keys along the path and opens existing ones.
            using (RegistryKey registro = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\" + chave))
            {
                registro.SetValue(nome, valor);
            }
        }

        public static void Apaga(string chave)
        {
            // Passing false means a key that is already absent raises no exception.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\" + chave, false);
        }
    }
}
