using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Puerta.Tests
{
    /// <summary>Drives a form's own controls and handlers as a click would.</summary>
    public static class Ui
    {
        const BindingFlags Todo = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Campo<T>(object form, string nombre)
        {
            return (T)form.GetType().GetField(nombre, Todo).GetValue(form);
        }

        public static void Clic(object form, string manejador, EventArgs e = null)
        {
            MethodInfo m = form.GetType().GetMethod(manejador, Todo);
            m.Invoke(form, m.GetParameters().Length == 0 ? null : new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>Runs the action, answering each message box it shows with its default button.</summary>
        public static List<string> Mensajes(Action accion)
        {
            var textos = new List<string>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        var texto = f.GetType().GetField("msgbox_text", Todo);
                        textos.Add(texto != null ? (string)texto.GetValue(f) : f.Text);
                        f.DialogResult = DialogResult.OK;
                        f.Close();
                    }
            };
            t.Start();
            try { accion(); } finally { t.Stop(); t.Dispose(); }
            return textos;
        }

        static IEnumerable<Form> Cast(this FormCollection c)
        {
            foreach (Form f in c) yield return f;
        }
    }
}
