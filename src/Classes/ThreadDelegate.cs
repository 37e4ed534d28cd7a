/*
 * Lets worker threads read and change WinForms controls. Executa runs the lambda directly when
 * already on the form's thread; otherwise it marshals it synchronously through Invoke, blocking
 * the caller until the UI thread has run it.
 */
using System;
using System.Windows.Forms;

namespace SolmeRex.Classes
{
    public static class ThreadDelegate
    {
        private static T Executa<T>(Form form, Func<T> acao)
        {
            return form.InvokeRequired ? (T)form.Invoke(acao) : acao();
        }

        public static void SetaRichTextBoxTexto(Form form, RichTextBox richTextBox, string texto)
        {
            // AppendText adds to the existing text rather than replacing it; returning texto only
            // satisfies Func<T>.
            Executa(form, () => { richTextBox.AppendText(texto); return texto; });
        }

        public static string PegaRichTextBoxTexto(Form form, RichTextBox richTextBox)
        {
            return Executa(form, () => richTextBox.Text);
        }

        public static string PegaComboBoxSelecionadoDelegate(Form form, ComboBox comboBox)
        {
            // Gives null when nothing is selected or the control has no value member set.
            return Executa(form, () => comboBox.SelectedValue?.ToString());
        }

        public static string PegaComboBoxTextDelegate(Form form, ComboBox comboBox)
        {
            return Executa(form, () => comboBox.Text);
        }

        public static string PegaTextBoxTextDelegate(Form form, TextBox textBox)
        {
            return Executa(form, () => textBox.Text);
        }

        public static void SetaLabelTextoDelegate(Form form, Label label, string texto)
        {
            Executa(form, () => label.Text = texto);
        }
    }
}
