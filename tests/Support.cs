using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Closes every modal window (message boxes, dialogs) that opens while it is active, so no test
    /// waits on a dialog, and keeps their texts.
    /// </summary>
    internal sealed class DialogCloser : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer _timer = new Timer { Interval = 100 };

        public DialogCloser()
        {
            _timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Mono's message box draws its text and keeps it in a private field.
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Texts.Add(form.Text + "|" + (message != null ? message.GetValue(form) : "") + "|" + string.Join("|", form.Controls.Cast<Control>().Select(c => c.Text)));
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    internal static class Ui
    {
        /// <summary>Pumps the message loop until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }
}
