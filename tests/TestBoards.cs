using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PSoC1_USB_Bootloader_Host.Tests
{
    /// <summary>
    /// Gives each test a devices folder of its own, where a board is plugged in as a file.
    /// </summary>
    public abstract class TestBoards : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "usb-devices-" + Guid.NewGuid().ToString("N"));

        protected TestBoards()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("USB_DEVICES", Folder);
        }

        protected string Plug(string name, string product)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, product + "\n");
            return path;
        }

        public virtual void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
