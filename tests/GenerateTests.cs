/*
 * Runs Form1's generate button end to end on a temporary source file and checks the two data files
 * it writes byte for byte.
 */
namespace DriverData.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Xunit;

    public class GenerateTests {
        // Numbers are single bytes, strings are ASCII bytes.
        private static byte[] bytes(params object[] parts) {
            var result = new List<byte>();
            foreach (var part in parts) {
                if (part is string text) {
                    result.AddRange(Encoding.ASCII.GetBytes(text));
                } else {
                    result.Add(Convert.ToByte(part));
                }
            }
            return result.ToArray();
        }

        [Fact]
        public void start_generate_writes_sections_and_questions() {
            string old_dir = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "source.txt");
            // The escaped backslash-n is written literally, yet questions.dat expects a 10 byte
            // between Stop and Go; the unprefixed last line appears in neither file.
            File.WriteAllText(source,
                "I<Lone><A><no>\n" +
                "C<Rules>\n" +
                "I<Stop\\nGo><C><300>\n" +
                "S<Empty>\n" +
                "C<Z\u00e9>\n" +
                "I<\u00dc><1><>\n" +
                "not a question\n");

            try {
                // Output is read back from dir, so the form runs with dir as working directory.
                Environment.CurrentDirectory = dir;
                using (var form = new Form1()) {
                    form.Show();
                    var button2 = (Button)form.Controls["button2"];
                    Assert.False(button2.Enabled);
                    form.Controls["label1"].Text = source;
                    // button2 starts disabled, so the path goes into label1 and the button is
                    // enabled before clicking.
                    button2.Enabled = true;
                    button2.PerformClick();
                }

                Assert.Equal(bytes(
                    0xFF, 0xFF, 0, 3,
                    0, 1, 0, 1, 0, 5, "Rules",
                    0, 2, 0, 0, 0, 5, "Empty",
                    0, 2, 0, 1, 0, 3, "Z", 0xC3, 0xA9),
                    File.ReadAllBytes(Path.Combine(dir, "sections.dat")));

                Assert.Equal(bytes(
                    0xFF, 0xFF, 0, 3,
                    0, 0, 0, 34, 0, 4, 0, 0, 0, 0,
                    0, 0, 0, 38, 0, 7, 2, 0, 0x01, 0x2C,
                    0, 0, 0, 45, 0, 2, 1, 1, 0, 0,
                    "Lone", "Stop", 10, "Go", 0xC3, 0x9C),
                    File.ReadAllBytes(Path.Combine(dir, "questions.dat")));
            } finally {
                // Restored before deleting so dir is no longer the process working directory.
                Environment.CurrentDirectory = old_dir;
                Directory.Delete(dir, true);
            }
        }
    }
}
