using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the programs' forms as a user would: private members, mouse and keys, and the modal dialogs they open.
static class Ui
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Get<T>(object o, string name)
    {
        // GetField searches the runtime type, so private fields declared only in a base class are
        // not found; an unknown name gives null and GetValue then throws.
        return (T)o.GetType().GetField(name, All).GetValue(o);
    }

    public static void Set(object o, string name, object value)
    {
        o.GetType().GetField(name, All).SetValue(o, value);
    }

    public static object Call(object o, string name, params object[] args)
    {
        try
        {
            // GetMethod throws AmbiguousMatchException if the name is overloaded.
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the program's own exception so a test sees it instead of the reflection
            // wrapper.
            throw e.InnerException;
        }
    }

    public static void Mouse(Control c, string what, MouseButtons button, int x, int y)
    {
        // Calls the protected handler directly, so no real pointer is needed; x and y are client
        // coordinates of c.
        Call(c, "OnMouse" + what, new MouseEventArgs(button, 1, x, y, 0));
    }

    public static void Enter(Control c, decimal value)
    {
        ((NumericUpDown)c).Value = value;
        // Return after the value is set, so the control acts as if the user typed and confirmed
        // it.
        Call(c, "OnKeyDown", new KeyEventArgs(Keys.Return));
    }

    // Runs action and answers each modal window it opens by clicking the next of buttons ("OK" past the end).
    // Returns what each window said: a message box's text, or another window's title.
    public static List<string> Modal(Action action, params string[] buttons)
    {
        return Modal(action, f => { }, buttons);
    }

    public static List<string> Modal(Action action, Action<Form> look, params string[] buttons)
    {
        var said = new List<string>();
        var done = new HashSet<Form>();
        // A Forms timer ticks on the UI thread, which a modal window's own message loop keeps
        // pumping while action waits in it.
        var timer = new Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            // A copy, because clicking a button closes its form and changes OpenForms mid-loop.
            foreach (Form f in new ArrayList(Application.OpenForms))
            {
                // A window still open on a later tick is answered only once.
                if (!f.Modal || !f.Visible || !done.Add(f))
                {
                    continue;
                }
                // A form with this field is taken as a message box and its text is reported in
                // place of its title.
                FieldInfo text = f.GetType().GetField("msgbox_text", All);
                said.Add(text != null ? (string)text.GetValue(f) : f.Text);
                look(f);
                // said already holds this window, so the third window gets buttons[2].
                string name = said.Count <= buttons.Length ? buttons[said.Count - 1] : "OK";
                Button b = Find(f, name);
                // Without the named button the window is cancelled so action never hangs.
                if (b != null) b.PerformClick(); else f.DialogResult = DialogResult.Cancel;
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // Stops answering before the next test's windows open.
            timer.Dispose();
        }
        return said;
    }

    static Button Find(Control c, string text)
    {
        foreach (Control k in c.Controls)
        {
            // "&Yes" matches "Yes", since the ampersand only marks the access key.
            if (k is Button && k.Text.Replace("&", "") == text) return (Button)k;
            Button b = Find(k, text);
            if (b != null) return b;
        }
        return null;
    }

    // The files of the tests' last run are removed with their folder when a new run starts.
    static readonly string Root = Path.Combine(Path.GetTempPath(), "mosarinco-tests");

    static Ui()
    {
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
        Directory.CreateDirectory(Root);
    }

    public static string NewPath(string ending)
    {
        return Path.Combine(Root, Guid.NewGuid().ToString("N") + ending);
    }

    // A new folder of frames; the pixel at (x, y) of frame i is (x, y, 40 * i) so each cell's source shows.
    public static string Frames(int count, int width, int height)
    {
        string dir = NewPath("");
        Directory.CreateDirectory(dir);
        for (int i = 0; i < count; i++)
        {
            using (var b = new Bitmap(width, height))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        b.SetPixel(x, y, Color.FromArgb(x % 256, y % 256, 40 * i % 256));
                // Three-digit names sort in frame order for up to 1000 frames.
                b.Save(Path.Combine(dir, "f" + i.ToString("000") + ".png"), ImageFormat.Png);
            }
        }
        return dir;
    }
}
