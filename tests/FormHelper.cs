using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BiShe.Common;
using BiShe.GotoPage;

namespace BiShe.Tests
{
    /// <summary>
    /// Reaches into the forms the way a user would see them: their controls, texts and pictures,
    /// and their private menu and button handlers.
    /// </summary>
    public static class FormHelper
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Resets the shared settings to show all rows in plain wording.
        /// </summary>
        public static void ResetSettings()
        {
            CommonClass.bIsShowAll = 1;
            CommonClass.bIsProfessional = 0;
            if (CommonClass.g_Bitmap_Picture_Equal == null)
            {
                CommonClass.g_Bitmap_Picture_Equal = new Bitmap(2, 2);
                CommonClass.g_Bitmap_Picture_NotEqual = new Bitmap(2, 2);
                CommonClass.g_Bitmap_Picture_NoPicture = new Bitmap(2, 2);
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                {
                    yield return child;
                }
            }
        }

        public static List<string> Texts(Control parent)
        {
            return All(parent).Where(c => c is TextBox || c is Label).Select(c => c.Text).ToList();
        }

        public static int Pictures(Control parent, Image image)
        {
            return All(parent).OfType<PictureBox>().Count(p => ReferenceEquals(p.Image, image));
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Calls a control's Click handler, as a click on it does.
        /// </summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action and answers each dialog it shows, so that none hangs the run: a message
        /// box is closed, a GotoPageForm gets answer typed in and 确定 clicked, a save dialog gets
        /// answer as the file name and Save clicked. Returns the caption and message text of each
        /// message box.
        /// </summary>
        public static List<string> Dialogs(Action action, string answer = null)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                        seen.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
                        f.Close();
                    }
                    else if (f is GotoPageForm && f.Visible)
                    {
                        Field<TextBox>(f, "tbPageNumber").Text = answer;
                        Field<Button>(f, "btnOK").PerformClick();
                    }
                    else if (f.GetType().Name == "DialogForm" && f.Text == "Save As" && f.Visible)
                    {
                        All(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = answer;
                        All(f).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Clicks a form's save-to-text item, answers its save dialog with a new file, and
        /// returns what was written.
        /// </summary>
        public static string OutputText(Form form, string handler = "ToolStripMenuItem_Output_Click")
        {
            string path = Path.Combine(Path.GetTempPath(), "pecompare-output-" + Guid.NewGuid().ToString("N") + ".txt");
            List<string> boxes = Dialogs(() => Click(form, handler), path);
            Xunit.Assert.Empty(boxes);
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        /// <summary>
        /// Calls a native getter and copies its result, as the main form's handlers do.
        /// </summary>
        public static T Get<T>(Func<IntPtr> getter)
        {
            return (T)Marshal.PtrToStructure(getter(), typeof(T));
        }
    }
}
