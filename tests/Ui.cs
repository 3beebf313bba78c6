using System;
using System.Reflection;
using System.Windows.Forms;
using Morphol.GraphAdaptators;

namespace Morphol.Tests
{
    // What the user does in a window, done without a display: the window's own fields and handlers
    static class Ui
    {
        internal static object Field(object o, string name)
        {
            // GetField with NonPublic finds no private fields declared in base classes, so the
            // loop walks up the base types. There is no stop: a name found nowhere ends with t
            // null and a NullReferenceException.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return f.GetValue(o);
            }
        }

        internal static object Call(object o, string method, params object[] args)
        {
            // Only methods visible on the runtime type are found; a missing name gives null and a
            // NullReferenceException from Invoke.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // what a click on the control does
        internal static void Click(object form, string control)
        {
            // OnClick is protected, so it is reached through Control's own type; it runs the
            // control's Click handlers.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field(form, control), new object[] { EventArgs.Empty });
        }

        // the next dialog T to show is answered from a timer, which runs in the dialog's own loop
        internal static void Answer<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it also runs while a modal dialog's
            // loop is blocking the caller.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible && f.Modal)
                    {
                        // Stopped before answering, so only one dialog is answered.
                        timer.Stop();
                        answer((T)f);
                        return;
                    }
            };
            timer.Start();
        }

        // what the user does, each message box it shows closed: how many there were
        internal static int Boxes(Action act)
        {
            int boxes = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.Modal)
                    {
                        boxes++;
                        // Closing removes the form from OpenForms, so the tick returns rather than
                        // go on enumerating a changed collection.
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Stopped even when act throws, so boxes shown later are not closed.
                timer.Stop();
            }
            return boxes;
        }

        // the window the main menu opens for an adaptator, not shown
        internal static Form Window(Project project, Type adaptatorType)
        {
            GraphAdaptator adaptator = project.GraphAdaptatorGetByType(adaptatorType);
            adaptator.ShowFormGraph = false;
            adaptator.UpdateData();
            return adaptator.FormGraph;
        }
    }
}
