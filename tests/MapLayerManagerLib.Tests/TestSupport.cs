using System;
using System.Reflection;
using System.Windows.Forms;

namespace MapLayerManagerLib.Tests
{
    /// <summary>
    /// Drives the library's modal dialogs as a user would: when a form of the given type is shown,
    /// the action runs on it inside the dialog's own message loop.
    /// </summary>
    public static class Dialogs
    {
        public static void WhenShown<T>(Action<T> drive) where T : Form
        {
            EventHandler onIdle = null;
            onIdle = (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        Application.Idle -= onIdle;
                        drive((T)f);
                        return;
                    }
                }
            };
            Application.Idle += onIdle;
        }

        /// <summary>Clicks the button held in the form's field of that name.</summary>
        public static void Click(Form f, string ButtonField)
        {
            Field<Button>(f, ButtonField).PerformClick();
        }

        public static T Field<T>(object o, string Name)
        {
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (fi != null)
                    return (T)fi.GetValue(fi.IsStatic ? null : o);
            }
            throw new MissingFieldException(o.GetType().Name, Name);
        }

        public static object Call(object o, string Method, params object[] Args)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo mi = t.GetMethod(Method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return mi.Invoke(mi.IsStatic ? null : o, Args);
        }
    }
}
