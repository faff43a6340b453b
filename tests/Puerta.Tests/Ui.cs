using System;
using System.Collections.Generic;
using System.Linq;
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

        public static void Poner(object form, string nombre, object valor)
        {
            form.GetType().GetField(nombre, Todo).SetValue(form, valor);
        }

        /// <summary>Lets the form's queued events (Shown, timers, async completions) run until the condition holds.</summary>
        public static bool Espera(Func<bool> condicion, int ms = 15000)
        {
            var fin = DateTime.Now.AddMilliseconds(ms);
            while (!condicion() && DateTime.Now < fin) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            return condicion();
        }

        public static void Clic(object form, string manejador, EventArgs e = null)
        {
            MethodInfo m = form.GetType().GetMethods(Todo).First(x => x.Name == manejador
                && (x.GetParameters().Length == 0 || x.GetParameters()[0].ParameterType == typeof(object)));
            m.Invoke(form, m.GetParameters().Length == 0 ? null : new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// Screens that end the program call Application.Exit, whose quit message would end the
        /// next modal loop at once: a short modal loop takes it.
        /// </summary>
        public static void TomaSalida()
        {
            using (var f = new Form { ShowInTaskbar = false, Opacity = 0 })
            using (var t = new Timer { Interval = 30 })
            {
                t.Tick += (s, e) => f.Close();
                t.Start();
                f.ShowDialog();
            }
        }

        /// <summary>Runs the action, answering each message box it shows with Yes (or OK).</summary>
        public static List<string> Mensajes(Action accion)
        {
            var textos = new List<string>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        var texto = f.GetType().GetField("msgbox_text", Todo);
                        textos.Add(texto != null ? (string)texto.GetValue(f) : f.Text);
                        f.DialogResult = DialogResult.Yes;
                        f.Close();
                    }
            };
            t.Start();
            try { accion(); } finally { t.Stop(); t.Dispose(); }
            return textos;
        }

        /// <summary>
        /// Runs the action and hands the first window it opens modally (not a message box) to
        /// responde, as the user would answer it; a failure inside is raised after the action.
        /// </summary>
        public static void Dialogo(Action accion, Action<Form> responde)
        {
            var antes = Application.OpenForms.Cast<Form>().ToList();
            Exception fallo = null;
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !antes.Contains(x) && x.Modal && x.Visible && x.GetType().Name != "MessageBoxForm");
                if (f == null) return;
                t.Stop();
                try { responde(f); }
                catch (Exception ex) { fallo = ex; f.Close(); }
            };
            t.Start();
            try { accion(); } finally { t.Stop(); t.Dispose(); }
            if (fallo != null) throw new InvalidOperationException("Respuesta al dialogo", fallo);
        }

        /// <summary>Answers Mono's open or save dialog with a file name, as typing it and pressing its button does.</summary>
        public static void Archivo(Form dialogo, string ruta)
        {
            // The dialog draws thumbnails of the folder's pictures on a thread that closing it waits for.
            Espera(() => false, 1000);
            object fd = null;
            for (Type t = dialogo.GetType(); fd == null && t != null; t = t.BaseType)
                fd = t.GetField("owner", Todo)?.GetValue(dialogo);
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", Todo).GetValue(fd)).Text = ruta;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Todo).Invoke(fd, new object[] { null, EventArgs.Empty });
        }
    }
}
