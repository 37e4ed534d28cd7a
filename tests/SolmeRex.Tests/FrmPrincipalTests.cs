/*
 * Drives the main form end to end. Diagnostica seeds the registry, shows the form, enters an
 * address and hop count, clicks Diagnosticar and pumps messages until the button is enabled again
 * or a minute passes. The tests then check the report text, the status label, the clipboard and
 * the filtering of keys typed into the hop-count box.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SolmeRex.Tests
{
    public class FrmPrincipalTests
    {
        private static T Controle<T>(Form form, string nome) where T : Control
        {
            // Searches child controls recursively; it throws if no control has that name.
            return (T)form.Controls.Find(nome, true)[0];
        }

        private static frmPrincipal Diagnostica(string saltos = "3")
        {
            Registro.Escreve(@"Microsoft\NET Framework Setup\NDP\v4\Client", "Version", "4.8.09032");
            Registro.Escreve(@"Microsoft\NET Framework Setup\NDP\v4\Full", "Version", "4.8.09032");
            Registro.Escreve(@"Clients\StartMenuInternet\navegador.exe", "", "Navegador Teste");
            Registro.Escreve(@"JavaSoft\Java Runtime Environment\1.8.0_401", "JavaHome", "/opt/java");
            // Installs a WinForms context on this thread, so work posted to it runs when the loop
            // below pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            frmPrincipal form = new frmPrincipal();
            form.Show();
            ComboBox endereco = Controle<ComboBox>(form, "cbbEndereco");
            endereco.SelectedIndex = -1;
            endereco.Text = "localhost";
            Controle<TextBox>(form, "txbSaltos").Text = saltos;
            Controle<Button>(form, "btnDiagnosticar").PerformClick();
            Stopwatch tempo = Stopwatch.StartNew();
            // A disabled button counts as a diagnosis still running. DoEvents runs pending Invoke
            // calls from ThreadDelegate, the sleep avoids a busy spin, and the one-minute cap
            // makes a hang fail instead of block.
            while (!Controle<Button>(form, "btnDiagnosticar").Enabled && tempo.Elapsed < TimeSpan.FromMinutes(1))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return form;
        }

        [Fact]
        public void DiagnosticarEscreveORelatorioCompleto()
        {
            using (frmPrincipal form = Diagnostica())
            {
                string relatorio = Controle<RichTextBox>(form, "rtbRouter").Text;
                Assert.Matches(@"Processador Cores [1-9]\d*\n", relatorio);
                Assert.Matches(@"Processador Threads [1-9]\d*\n", relatorio);
                Assert.Matches(@"Memória RAM [1-9]\d* GB\n", relatorio);
                Assert.Matches(@"Memória RAM Livre \d+%\nMemória RAM Em Uso \d+%\n", relatorio);
                // Client and Full both hold 4.8.09032, yet the report must show it only once.
                Assert.Single(Regex.Matches(relatorio, "4.8.09032"));
                // The seeded browser has no command key, so its empty version leaves the name
                // followed by a space.
                Assert.Contains("Navegador Teste \n", relatorio);
                Assert.Contains("Java Runtime Environment 1.8.0_401\n", relatorio);
                Assert.Matches(@"\n1\t\d+ ms\t127\.0\.0\.1\n", relatorio);
                Assert.EndsWith("Rastreamento concluído.\n", relatorio);
                Assert.True(Controle<Button>(form, "btnDiagnosticar").Enabled && Controle<Button>(form, "btnCopiar").Enabled);
                Assert.Equal("Completo", Controle<Label>(form, "lblProgresso").Text);
            }
        }

        [Fact]
        public void DiagnosticarMostraOErroEmVezDeCompleto()
        {
            // A 20-digit hop count is too large for a long and must end with an "Erro: " status
            // instead of "Completo".
            using (frmPrincipal form = Diagnostica("99999999999999999999"))
            {
                Assert.StartsWith("Erro: ", Controle<Label>(form, "lblProgresso").Text);
            }
        }

        [Fact]
        public void CopiarPoeORelatorioNaAreaDeTransferencia()
        {
            using (frmPrincipal form = Diagnostica())
            {
                Controle<Button>(form, "btnCopiar").PerformClick();
                Assert.Equal(Controle<RichTextBox>(form, "rtbRouter").Text, Clipboard.GetText());
            }
        }

        [Fact]
        public void SaltosAceitaSoDigitosEApagar()
        {
            using (frmPrincipal form = new frmPrincipal())
            {
                TextBox saltos = Controle<TextBox>(form, "txbSaltos");
                // OnKeyPress is protected, so reflection raises the box's KeyPress handlers
                // without a real keyboard.
                MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (char tecla in "7\ba")
                {
                    KeyPressEventArgs teclaPressionada = new KeyPressEventArgs(tecla);
                    onKeyPress.Invoke(saltos, new object[] { teclaPressionada });
                    // The digit 7 and backspace must pass, while the letter a must be marked
                    // handled, that is, rejected.
                    Assert.Equal(tecla == 'a', teclaPressionada.Handled);
                }
            }
        }
    }
}
