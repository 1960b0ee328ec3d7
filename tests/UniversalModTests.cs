/*
 * Opens the main FormaGlowna form on the sample config and checks the root question, type tiles
 * and parameter controls it builds. It then tests two controls on their own: the unit map's
 * painting and the product tile's note menu. Protected Control methods such as OnPaint and
 * OnMouseDown are invoked by reflection, so no real paint or mouse message is needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UniversalMod;
using Xunit;

namespace Tests
{
    public class UniversalModTests
    {
        /// <summary>
        /// The program reads the config INI named like its exe up to the first dot; here the exe is
        /// the xunit runner (xunit.console.exe), so the sample config is put beside it as xunit.ini.
        /// </summary>
        private static FormaGlowna OpenOnSampleData()
        {
            // Overwrites any xunit.ini an earlier test left, so the form always starts from the
            // sample config.
            File.Copy(Path.Combine(Application.StartupPath, "UniversalMod.ini"), Path.Combine(Application.StartupPath, "xunit.ini"), true);
            FormaGlowna form = new FormaGlowna();
            form.Show();
            // Processes pending messages so the shown form finishes building its controls before
            // they are searched.
            Application.DoEvents();
            return form;
        }

        private static Control Find(Form form, string name)
        {
            // Single fails the test if the name is missing or occurs more than once anywhere in
            // the control tree.
            return form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void MainFormShowsRootQuestionTypeTilesAndParameters()
        {
            using (FormaGlowna form = OpenOnSampleData())
            {
                Assert.Equal("Wybierz typ szafki", Find(form, "Label_Pytanie").Text);
                // The tiles come in this order, one control per type, each named after its type.
                Assert.Equal(new[] { "SZAFKA_DOLNA", "SZAFKA_GORNA", "SLUPEK", "AKCESORIA", "AKCESORIA_LISTA" },
                    Find(form, "Flow_typy").Controls.Cast<Control>().Select(c => c.Name));
                Control parameters = Find(form, "Flow_Parametry");
                // Parameter names join two parts with a hyphen; the test also checks the control
                // kind each one gets.
                Assert.Contains(parameters.Controls.Cast<Control>(), c => c.Name == "WYMIARY-Szerokosc" && c is NumericUpDown);
                Assert.Contains(parameters.Controls.Cast<Control>(), c => c.Name == "SZAFKA_DOLNA-Kolor" && c is ComboBox);
                Assert.Equal("Typ", Find(form, "tab1_gbTyp").Text);
            }
        }

        [Fact]
        public void UnitMapFramesTheWholeControlOnAPartialRepaint()
        {
            using (UnitPictureBoxOne map = new UnitPictureBoxOne { Tag = "A|0;0;50;50;100;100;100;100;A;Normal;0;0;0;0@|" })
            using (Bitmap bitmap = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The ClipRectangle spans 30 to 50 on each axis; pixel (0,40) lies left of it yet
                // is expected red, so the frame is drawn at the control's edge regardless of the
                // clip, while (30,40) inside the clip must not be red.
                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(map, new object[] { new PaintEventArgs(g, new Rectangle(30, 30, 20, 20)) });
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 40).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(30, 40).ToArgb());
            }
        }

        [Fact]
        public void ProductTileShowsTheAnimationNoteOnlyForAnAnimatedArticle()
        {
            using (Form form = new Form())
            {
                Panel panel = new Panel { Dock = DockStyle.Fill };
                PictureBoxEx tile = new PictureBoxEx { Size = new Size(200, 120), anim = "False", msg = "" };
                panel.Controls.Add(tile);
                form.Controls.Add(panel);
                form.Show();
                // Reads ToolStripManager's non-public static list of weak references to tool
                // strips and keeps the context menus still alive and visible, since the menu the
                // tile opens is held nowhere else the test can reach.
                Func<ContextMenuStrip[]> menus = () => ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                    .Select(w => w.Target).OfType<ContextMenuStrip>().Where(m => !m.IsDisposed && m.Visible).ToArray();
                // A left click 35 px in from the tile's left edge and 10 px above its bottom.
                object[] click = { new MouseEventArgs(MouseButtons.Left, 1, 35, tile.ClientSize.Height - 10, 0) };
                MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                down.Invoke(tile, click);
                // With anim "False" the same click opens no menu.
                Assert.Empty(menus());
                tile.anim = "True";
                down.Invoke(tile, click);
                // Exactly one menu must be open; its okButton, inside the first item's hosted
                // control, is pressed to close it before the form is disposed.
                ContextMenuStrip menu = menus().Single();
                ((Button)((ToolStripControlHost)menu.Items[0]).Control.Controls["okButton"]).PerformClick();
                Application.DoEvents();
            }
        }
    }
}
