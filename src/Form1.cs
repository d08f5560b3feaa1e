/*
 * Converts a text file of tagged lines into two big-endian binary files, sections.dat and
 * questions.dat, which are written to the current working directory. Picking a file stores its
 * path in label1 and enables the generate button. Generating reads the file line by line into
 * parallel lists held as fields, then writes the section index and the question table from them.
 * Sections point at questions only by their position in the item lists, so both files must come
 * from the same parse.
 */
namespace DriverData
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class Form1 : Form {
        /// <summary>
        /// Holds section titles. The entry at the same index in question_of_section is the number
        /// of items parsed before that section began, which is also its first item index.
        /// </summary>
        private List<string> sections = null;
        private List<int> question_of_section = null;
        /// <summary>
        /// These are parallel lists: index i of items_title, items_answer and items_src describes
        /// the same item.
        /// </summary>
        private List<string> items_title = null;
        private List<string> items_answer = null;
        private List<string> items_src = null;
        private int lines = 0;

        public Form1() {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e) {
            var dialog = new OpenFileDialog();
            dialog.Filter = "All Files (*.*)|*.*|Text File (.txt)|*.txt";

            // The path is kept only in label1.Text, and button2_Click reads it back from there.
            // The generate button stays disabled until a file is chosen.
            if (dialog.ShowDialog() == DialogResult.OK) {
                label1.Text = dialog.FileName;
                button2.Enabled = true;
            }
        }

        private void button2_Click(object sender, EventArgs e) {
            TextReader reader = new StreamReader(label1.Text);
            string line = null;

            // Every list is recreated here, so a second click does not add to the results of the
            // previous run.
            sections = new List<string>();
            question_of_section = new List<int>();
            items_title = new List<string>();
            items_answer = new List<string>();
            items_src = new List<string>();

            lines = 0;
            while((line = reader.ReadLine()) != null) {
                lines++;
                process_line(line);
            }

            reader.Close();

            // Both outputs use relative paths and FileMode.Create, so each run replaces the files
            // in the current directory.
            generate_sections_file();
            generate_questions_file();
        }

        private void process_line(string line) {
            var REGEX_SECTION_COMMON = new Regex(@"^C<(.*)>\s*$");
            var REGEX_SECTION_SUPER = new Regex(@"^S<(.*)>\s*$");
            var REGEX_ITEM = new Regex(@"^I<(.*)><([ABCD01])><(no|\d*)>\s*$");

            Match match = null;

            // C< and S< lines are handled the same way: each records a title and the index its
            // first item will get. Lines that match no pattern are skipped.
            if ((match = REGEX_SECTION_COMMON.Match(line)).Success) {
                sections.Add(match.Groups[1].Value);
                question_of_section.Add(items_title.Count);
            } else if ((match = REGEX_SECTION_SUPER.Match(line)).Success) {
                sections.Add(match.Groups[1].Value);
                question_of_section.Add(items_title.Count);
            } else if ((match = REGEX_ITEM.Match(line)).Success){
                items_title.Add(match.Groups[1].Value.Replace(@"\n", "\n"));
                items_answer.Add(match.Groups[2].Value);
                items_src.Add(match.Groups[3].Value);
            }
        }

        private void generate_sections_file() {
            FileStream os = new FileStream("sections.dat", FileMode.Create);
            byte[] dummy = null;

            int i = 0;
            int question_count = 0;

            dummy = new byte[4];

            dummy[0] = 0xFF;
            dummy[1] = 0xFF;
            // The header is FF FF followed by the section count as a big-endian 16-bit value.
            dummy[2] = (byte)(sections.Count >> 8);
            dummy[3] = (byte)(sections.Count & 0xFF);

            os.Write(dummy, 0, dummy.Length);

            for(i = 0; i < sections.Count; i++) {
                
                byte[] title_bytes = Encoding.UTF8.GetBytes(sections[i]);
                
                dummy = new byte[6];

                // A section's item count is the gap to the next section's start, or to the item
                // total for the last section. For example, with starts 0 and 3 and 5 items, the
                // counts are 3 and 2. Items that come before the first section line belong to no
                // section.
                if(i == sections.Count - 1) {
                    question_count = items_title.Count - question_of_section[i];
                } else {
                    question_count = question_of_section[i + 1] - question_of_section[i];
                }

                // Each record is six bytes (first item index, item count, and title byte length,
                // each big-endian 16-bit), followed by the UTF-8 title.
                dummy[0] = (byte)(question_of_section[i] >> 8);
                dummy[1] = (byte)(question_of_section[i] & 255);

                dummy[2] = (byte)(question_count >> 8);
                dummy[3] = (byte)(question_count & 255);

                dummy[4] = (byte)(title_bytes.Length >> 8);
                dummy[5] = (byte)(title_bytes.Length & 255);

                os.Write(dummy, 0, dummy.Length);
                os.Write(title_bytes, 0, title_bytes.Length);
            }

            os.Close();
        }

        private void generate_questions_file() {
            FileStream os = new FileStream("questions.dat", FileMode.Create);
            byte[] dummy = null;
            byte[] content = null;
            int i = 0, title_offset = 0, hole = 0;

            // items section (4, title count)
            dummy = new byte[4];

            // This is the same FF FF plus 16-bit count header used in sections.dat.
            dummy[0] = 0xFF;
            dummy[1] = 0xFF;
            dummy[2] = (byte)(items_title.Count >> 8);
            dummy[3] = (byte)(items_title.Count & 255);

            os.Write(dummy,0, dummy.Length);

            // title_offset tracks the absolute file offset where the next title starts; the first
            // title begins at 4 + 10 * count, e.g. 3 items give offset 34.
            title_offset += dummy.Length;

            // title section (index, length, answer, src)
            content = new byte[items_title.Count * 10];
            // These zeros reserve one 10-byte record per item so the titles can be streamed after
            // the table. The filled table is written over this space at the end.
            os.Write(content, 0, content.Length);

            title_offset += content.Length;

            for (i=0;i < items_title.Count; i++) {
                byte[] title = Encoding.UTF8.GetBytes(items_title[i]);

                // title start index
                content[i * 10] = (byte)((title_offset >> 24) & 0xFF);
                content[i * 10 + 1] = (byte)((title_offset >> 16) & 0xFF);
                content[i * 10 + 2] = (byte)((title_offset >> 8) & 0xFF);
                content[i * 10 + 3] = (byte)(title_offset & 0xFF);

                // title length
                content[i * 10 + 4] = (byte)((title.Length >> 8) & 0xFF);
                content[i * 10 + 5] = (byte)(title.Length & 0xFF);

                int type = 0;
                // Letters sort above digits, so A-D give type 0 with hole 0-3, and 0 or 1 give
                // type 1 with hole 0 or 1. For example, 'C' yields type 0 and hole 2.
                if (items_answer[i][0] >= 'A') {
                    type = 0;
                    hole = items_answer[i][0] - 'A';
                } else {
                    type = 1;
                    hole = items_answer[i][0] - '0';
                }

                // answer (0 : CHOISE, 1 : SELECTION) + hole(0-3)
                content[i * 10 + 6] = (byte)(hole & 0xFF);
                content[i * 10 + 7] = (byte)(type & 0xFF);

                hole = 0;
                // A source of "no" or an empty source is stored as 0.
                if(items_src[i].Equals("no") || items_src[i].Length == 0) {
                    hole = 0;
                } else {
                    // The source number is stored big-endian in the record's last two bytes.
                    hole = Convert.ToInt32(items_src[i]);
                }

                // src
                content[i * 10 + 8] = (byte)((hole >> 8) & 0xFF);
                content[i * 10 + 9] = (byte)(hole & 0xFF);

                os.Write(title, 0, title.Length);
                // The offset advances by the UTF-8 byte length rather than the character count,
                // because a title may contain multibyte characters.
                title_offset += title.Length;
            }

            // return to location 4
            os.Seek(4, SeekOrigin.Begin);

            // This overwrites exactly the reserved zeros and leaves the titles that follow
            // untouched.
            os.Write(content, 0, content.Length);

            os.Close();
        }
    }
}
