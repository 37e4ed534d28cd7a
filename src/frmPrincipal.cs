/*
 * Gathers a diagnostic report about the local machine and a trace route to a chosen address, and
 * shows it in a read-only text box. A click or Enter validates the fields, disables the buttons
 * and starts a BackgroundWorker. Its DoWork appends one section after another (hardware, framework
 * versions, browsers, Java, trace route), reporting fixed percentages that the progress handler
 * turns into status text. Work on the worker thread reaches the controls only through
 * ThreadDelegate, passing the form. The completion handler re-enables the buttons and shows either
 * "Completo" or the error message.
 */
using SolmeRex.Classes;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SolmeRex
{
    public partial class frmPrincipal : Form
    {
        public frmPrincipal()
        {
            // Controls must exist before LimpaTela and CarregaComboBox touch them.
            InitializeComponent();
            LimpaTela();
            CarregaComboBox();
        }

        private void btnDiagnosticar_Click(object sender, EventArgs e)
        {
            LimpaTela();
            if (!CampoValido()) { return; }

            this.Cursor = Cursors.WaitCursor;
            // Disabling the buttons also stops the Enter key from starting a second run, because
            // frmPrincipal_KeyPress checks btnDiagnosticar.Enabled. RunWorkerAsync would throw if
            // the worker were still busy.
            HabilitarBotoes(false);
            bkwProcesso.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. The percentages 0, 20, 40, 60 and 80 must match the branches
        /// in bkwProcesso_ProgressChanged. 100 has no branch, so the label keeps "Análisando
        /// Internet..." until completion sets the final text.
        /// </summary>
        private void AdicionaComputadorInfo()
        {
            ComputadorInfo computador = new ComputadorInfo();
            bkwProcesso.ReportProgress(0);
            this.BuscaHardware(computador);
            AdicionaTexto(rtbRouter, "\n");

            bkwProcesso.ReportProgress(20);
            this.BuscaVersaoFramework(computador);
            AdicionaTexto(rtbRouter, "\n");

            bkwProcesso.ReportProgress(40);
            this.BuscaNavegadores(computador);
            AdicionaTexto(rtbRouter, "\n");

            bkwProcesso.ReportProgress(60);
            this.BuscaJava(computador);
            AdicionaTexto(rtbRouter, "\n");

            bkwProcesso.ReportProgress(80);
            this.ExecutaTracert();

            bkwProcesso.ReportProgress(100);
        }

        private void BuscaHardware(ComputadorInfo computador)
        {
            //Hardware
            AdicionaTexto(rtbRouter, "Sistema Operacional", computador.RetornaSistemaOperacional());
            AdicionaTexto(rtbRouter, "Processador", computador.RetornaProcessador());
            AdicionaTexto(rtbRouter, "Processador Cores", computador.RetornaQtdProcessadorCores().ToString());
            AdicionaTexto(rtbRouter, "Processador Threads", computador.RetornaQtdProcessadoresLógicos().ToString());
            AdicionaTexto(rtbRouter, "Memória RAM", computador.RetornaMemoriaRam().ToString() + " GB");
            AdicionaTexto(rtbRouter, "Memória RAM Livre", computador.RetornaMemoriaRamLivrePorcentagem().ToString() + "%");
            AdicionaTexto(rtbRouter, "Memória RAM Em Uso", computador.RetornaMemoriaRamUsadaNoMomentoPorcentagem().ToString() + "%");
            AdicionaTexto(rtbRouter, "Processos", computador.RetornaProcessosAbertos());
        }

        private void BuscaVersaoFramework(ComputadorInfo computador)
        {
            //Frameworks
            AdicionaTexto(rtbRouter, "Versões framework:");
            DataTable dtbFramework = computador.RetornaVersaoFramework();
            if (dtbFramework.Rows.Count > 0)
            {
                string framework;
                foreach (DataRow versaoRow in computador.RetornaVersaoFramework().Rows)
                {
                    framework = versaoRow["versao"] != null ? versaoRow["versao"].ToString() : string.Empty;
                    // A version is skipped when its text already appears anywhere in the box, even
                    // as part of a longer line. Duplicate rows are therefore written only once.
                    if (!String.IsNullOrEmpty(framework) && !ThreadDelegate.PegaRichTextBoxTexto(this, rtbRouter).Contains(framework))
                    {
                        AdicionaTexto(rtbRouter, framework);
                    }
                }
            }
        }

        private void BuscaNavegadores(ComputadorInfo computador)
        {
            //Navegadores
            DataTable navegadores = computador.RetornaNavegadoresInstalados();
            if (navegadores.Rows.Count > 0)
            {
                foreach (DataRow navegadorRow in navegadores.Rows)
                {
                    // Writes one line per row as "nome versao". Nothing is written when the table
                    // is empty.
                    AdicionaTexto(rtbRouter, navegadorRow["nome"].ToString(), navegadorRow["versao"].ToString());
                }
            }
        }

        private void BuscaJava(ComputadorInfo computador)
        {
            //Java
            DataTable dtbJava = computador.RetornaJavaVersion();
            foreach (DataRow javaRow in dtbJava.Rows)
                AdicionaTexto(rtbRouter, javaRow["nome"] != null ? javaRow["nome"].ToString() : string.Empty, javaRow["versao"] != null ? javaRow["versao"].ToString() : string.Empty);
        }

        private void ExecutaTracert()
        {
            TraceRoute traceRoute = new TraceRoute();
            // When an item is selected, its SelectedValue (the "site" column) is used; otherwise
            // the typed text is. The hop count comes from txbSaltos. A number above Int64.MaxValue
            // makes Convert.ToInt64 throw, which ends the work and shows up as e.Error in
            // bkwProcesso_RunWorkerCompleted.
            ThreadDelegate.SetaRichTextBoxTexto(this, rtbRouter, traceRoute.Tracert((ThreadDelegate.PegaComboBoxSelecionadoDelegate(this, cbbEndereco) != null ? ThreadDelegate.PegaComboBoxSelecionadoDelegate(this, cbbEndereco) : ThreadDelegate.PegaComboBoxTextDelegate(this, cbbEndereco)), Convert.ToInt64(ThreadDelegate.PegaTextBoxTextDelegate(this, txbSaltos))));

        }

        private void AdicionaTexto(RichTextBox richTextBox, string nome, string valor)
        {
            // Every entry ends with a newline, so each call adds one line.
            ThreadDelegate.SetaRichTextBoxTexto(this, richTextBox, nome + " " + valor + "\n");
        }

        private void AdicionaTexto(RichTextBox richTextBox, string valor)
        {
            ThreadDelegate.SetaRichTextBoxTexto(this, richTextBox, valor + "\n");
        }


        private void LimpaTela()
        {
            // Called on the UI thread, before the worker starts, so it writes to the control
            // directly.
            rtbRouter.Text = String.Empty;
        }

        /// <summary>
        /// Checks only that the fields are non-empty, address first; txbSaltos_KeyPress limits
        /// typed hops to digits.
        /// </summary>
        private bool CampoValido()
        {
            if (string.IsNullOrEmpty(cbbEndereco.Text))
            {
                MessageBox.Show("Endereço é um campo obrigatório.");
                return false;
            }
            else if (String.IsNullOrEmpty(txbSaltos.Text))
            {
                MessageBox.Show("Saltos é um campo obrigatório.");
                return false;
            }
            return true;

        }

        private void CarregaComboBox()
        {
            DataTable tbl = new DataTable();

            tbl.Columns.Add("descricao");
            tbl.Columns.Add("site");


            // Each row holds a display label and the host name that the trace route receives.
            tbl.Rows.Add("Portal.Servicos.example", "portal.servicos.example");
            tbl.Rows.Add("www.Servicos.example", "www.servicos.example");
            tbl.Rows.Add("www.Empresa.example", "www.empresa.example");

            cbbEndereco.DataSource = tbl;
            cbbEndereco.ValueMember = "site";
            cbbEndereco.DisplayMember = "descricao";
        }

        private void HabilitarBotoes(bool enabled)
        {
            btnCopiar.Enabled = enabled;
            btnDiagnosticar.Enabled = enabled;
        }

        private void frmPrincipal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is true, so the form sees Enter before the focused control does.
            if (e.KeyChar == (char)Keys.Return && btnDiagnosticar.Enabled) { btnDiagnosticar_Click(sender, e); }
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects an empty string, so copying is skipped when there is no
            // report.
            if (!string.IsNullOrEmpty(rtbRouter.Text)) { Clipboard.SetText(rtbRouter.Text); }
        }

        private void bkwProcesso_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.AdicionaComputadorInfo();
        }

        private void bkwProcesso_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork finishes, whether it succeeded or threw, so the cursor and buttons
            // are always restored.
            this.Cursor = Cursors.Default;
            this.HabilitarBotoes(true);
            ThreadDelegate.SetaLabelTextoDelegate(this, lblProgresso, e.Error == null ? "Completo" : "Erro: " + e.Error.Message);
        }

        private void bkwProcesso_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0) { ThreadDelegate.SetaLabelTextoDelegate(this, lblProgresso, "Análisando Hardware..."); }
            else if (e.ProgressPercentage == 20) { ThreadDelegate.SetaLabelTextoDelegate(this, lblProgresso, "Análisando Framework..."); }
            else if (e.ProgressPercentage == 40) { ThreadDelegate.SetaLabelTextoDelegate(this, lblProgresso, "Análisando Navegadores..."); }
            else if (e.ProgressPercentage == 60) { ThreadDelegate.SetaLabelTextoDelegate(this, lblProgresso, "Análisando Java..."); }
            else if (e.ProgressPercentage == 80) { ThreadDelegate.SetaLabelTextoDelegate(this, lblProgresso, "Análisando Internet..."); }
        }

        private void txbSaltos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace are accepted as typed keys; any other key is swallowed by
            // setting Handled.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
        }
    }
}
