using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the folders that the parts read, private members, keys and message boxes.
/// </summary>
static class Helpers
{
    public static readonly string UserConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key", "config");
    public static readonly string ExeConfig = Path.Combine(Application.StartupPath, "config");

    /// <summary>Empties the user's config folder.</summary>
    public static void ResetUserConfig()
    {
        if (Directory.Exists(UserConfig))
            Directory.Delete(UserConfig, true);
        Directory.CreateDirectory(UserConfig);
    }

    public static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    public static object Call(object o, string name, params object[] args)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m != null)
                return m.Invoke(o, args);
        }
        throw new MissingMethodException(name);
    }

    /// <summary>A key pressed in the control, as the message loop hands it on; true when swallowed.</summary>
    public static bool Press(Control c, Keys key)
    {
        Message m = Message.Create(c.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
        return c.PreProcessMessage(ref m);
    }

    /// <summary>
    /// Runs action, answers each message box it shows with answer, and gives their texts; a sixth
    /// box throws, so that endless boxes fail the test.
    /// </summary>
    public static List<string> Answering(DialogResult answer, Action action)
    {
        List<string> texts = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                texts.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = answer;
            }
            if (texts.Count > 5)
                throw new InvalidOperationException("The message boxes do not end.");
        };
        timer.Start();
        try { action(); }
        finally { timer.Stop(); }
        return texts;
    }

    /// <summary>
    /// Mono's Process.Start runs the file it is given when that file is executable: puts at path a
    /// script that notes how it was started, and gives that, or null when it was not started.
    /// </summary>
    public static Func<string> Recorder(string path)
    {
        string note = Path.Combine(Path.GetTempPath(), Path.GetFileName(path) + ".started");
        File.Delete(note);
        File.WriteAllText(path, "#!/bin/sh\necho \"$0\" > \"" + note + "\"\n");
        System.Diagnostics.Process.Start("/bin/chmod", "+x \"" + path + "\"").WaitForExit();
        return delegate
        {
            for (int i = 0; i < 50 && !File.Exists(note); i++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(note) ? File.ReadAllText(note).Trim() : null;
        };
    }

    [DllImport("user32.dll")]
    public static extern IntPtr ActivateKeyboardLayout(IntPtr hkl, int uFlags);
}
