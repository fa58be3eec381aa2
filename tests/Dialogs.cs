using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TSP100III_NetworkConfiguration.Tests
{
    /// <summary>
    /// Answers the dialogs that a handler opens on the test's thread: a timer, run by the dialogs'
    /// own message loops, hands each newly shown form to answer. Message boxes are recorded by their
    /// text in Texts; other forms by their type name.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly Func<Form, bool> answer;
        readonly HashSet<Form> seen;
        readonly Timer timer = new Timer { Interval = 100 };

        public Dialogs(Func<Form, bool> answer)
        {
            this.answer = answer;
            seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Visible && seen.Add(form))
                    {
                        Texts.Add(IsMessageBox(form) ? MessageText(form) : form.GetType().Name);
                        if (!answer(form))
                        {
                            form.Close();
                        }
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Answers every message box with the first of results that it offers.</summary>
        public static Dialogs Answering(params DialogResult[] results)
        {
            return new Dialogs(form => IsMessageBox(form) && Press(form, results));
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        public static string MessageText(Form messageBox)
        {
            return (string)Field(messageBox, "msgbox_text");
        }

        public static bool Press(Form messageBox, params DialogResult[] results)
        {
            Button[] buttons = (Button[])Field(messageBox, "buttons");
            // Mono's message box buttons carry no DialogResult of their own: they are told by their text.
            Button button = buttons.Where(b => b != null).FirstOrDefault(b => results.Any(r => r.ToString() == b.Text.Replace("&", "")));
            if (button == null)
            {
                return false;
            }
            button.PerformClick();
            return true;
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null);
            return method.Invoke(target, args);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
