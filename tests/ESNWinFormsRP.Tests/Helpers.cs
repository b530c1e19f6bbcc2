using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono: one window at a time, on one thread
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ESNWinFormsRP.Tests
{
    /// <summary>
    /// Tests run one at a time (see the attribute above) because the forms share one UI thread.
    /// </summary>
    static class Helpers
    {
        // SelectedItem splits the output path at '.', so the folder has none
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "esntests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A header, then rows of a smooth positive series, one field per column
        public static string DataFile(string dir, int rows, int columns)
        {
            string file = Path.Combine(dir, "data.txt");
            // Values stay within 2 ± 0.8, so they are always positive and percentage errors never
            // divide by zero.
            var lines = Enumerable.Range(0, rows).Select(i => string.Join("\t", Enumerable.Range(0, columns)
                .Select(c => (2 + Math.Sin(i * 0.2 + c) * 0.5 + Math.Sin(i * 0.05) * 0.3).ToString("F6", CultureInfo.InvariantCulture))));
            File.WriteAllLines(file, new[] { "value" }.Concat(lines));
            return file;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested controls and throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void CloseAll()
        {
            // Copied first, because closing a form removes it from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }
    }
}
