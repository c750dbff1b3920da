using System;
using System.Windows.Forms;
using Xunit;
public class Probe
{
    [Fact]
    public void Where()
    {
        Console.WriteLine("PERSONAL " + Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        Console.WriteLine("STARTUP " + Application.StartupPath);
        Console.WriteLine("BASE " + AppDomain.CurrentDomain.BaseDirectory);
        Console.WriteLine("IOMAP " + Environment.GetEnvironmentVariable("MONO_IOMAP"));
        Environment.SetEnvironmentVariable("HOME", "/tmp/xx");
        Console.WriteLine("PERSONAL2 " + Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        throw new Exception("PERSONAL " + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + " STARTUP " + Application.StartupPath + " BASE " + AppDomain.CurrentDomain.BaseDirectory+ " IOMAP " + Environment.GetEnvironmentVariable("MONO_IOMAP"));
    }
}
