/*
 * Tests drive a TrimingForm as a user would, calling its private event handlers by reflection and
 * reading its private fields to check the crop rectangle, the settings, the files it writes and
 * the image it shows. Each test gets a fresh temporary folder with a source and a destination
 * subfolder, whose paths go into the application settings before the form is built and shown. The
 * helpers pump the message loop where the form works asynchronously or modally, such as an image
 * dropped on the picture box or a handler that shows a message box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Triming.Tests
{
    /// <summary>
    /// Drives the window as Program creates it, calling the handlers that the designer wires.
    /// </summary>
    public class TrimingFormTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string src;
        private readonly string des;
        private readonly TrimingForm form;

        public TrimingFormTests()
        {
            src = Directory.CreateDirectory(Path.Combine(dir, "src")).FullName;
            des = Directory.CreateDirectory(Path.Combine(dir, "des")).FullName;
            // These must be set before the form is built so that its Load handler sees this test's
            // folders.
            Properties.Settings.Default.SrcText = src;
            Properties.Settings.Default.DesText = des;
            Properties.Settings.Default.AutoEndCheck = false;

            // The picture box loads a dropped file asynchronously and hands the image back through
            // this context, as under Application.Run.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = new TrimingForm();
            // Closing would end the test run.
            form.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), form, "TrimingForm_FormClosed");
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            // The form is disposed before its folder is deleted.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns null for a name the form does not declare, so the callers then throw.
        /// </summary>
        private static FieldInfo Field(string name)
        {
            return typeof(TrimingForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        private T Get<T>(string name)
        {
            return (T)Field(name).GetValue(form);
        }

        private object Call(string name, params object[] args)
        {
            return typeof(TrimingForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private int[] Crop()
        {
            // The order is start_x, start_y, end_x, end_y, which every expected array in the tests
            // follows.
            return new[] { Get<int>("start_x"), Get<int>("start_y"), Get<int>("end_x"), Get<int>("end_y") };
        }

        private void Press(params Keys[] keys)
        {
            foreach (var key in keys)
            {
                Call("TrimingForm_KeyDown", null, new KeyEventArgs(key));
            }
        }

        /// <summary>Drops a file on the picture box and lets it load the image, as the message loop would.</summary>
        private void DropOnPicture(string file)
        {
            Call("MainPictureBox_DragDrop", null, Drop(DataFormats.FileDrop, new[] { file }));
            var box = Get<PictureBox>("MainPictureBox");
            // Polls for up to 500 rounds of 10 ms, about five seconds, until the box's image is no
            // longer its initial image. Each DoEvents lets the posted load callback run. A file
            // that never loads waits out the whole limit.
            for (int i = 0; i < 500 && box.Image == box.InitialImage; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Calls a handler, closes the message box that it shows and returns the box's caption.</summary>
        private string CallClosingMessageBox(string name)
        {
            string caption = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // A Windows Forms timer ticks only through a message loop, so it fires while the
            // called handler is inside its modal box. It takes the first open form other than the
            // main window, records its caption and closes it.
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open != form)
                    {
                        caption = open.Text;
                        open.Close();
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                Call(name, null, EventArgs.Empty);
            }
            finally
            {
                // Disposing stops the timer so it cannot close a later window.
                timer.Dispose();
            }

            return caption;
        }

        private static DragEventArgs Drop(string format, object data)
        {
            // No key state and a drop point of 0,0, with every effect allowed and none chosen yet.
            return new DragEventArgs(new DataObject(format, data), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
        }

        /// <summary>Writes an image of one colour, with an optional rectangle of another.</summary>
        private static string WriteImage(string path, int width, int height, Color color, Rectangle inner = default(Rectangle), Color innerColor = default(Color))
        {
            using (var bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(color);
                    using (var brush = new SolidBrush(innerColor))
                    {
                        // A default rectangle is empty, so nothing is filled unless a rectangle is
                        // given.
                        g.FillRectangle(brush, inner);
                    }
                }

                // The suffix test is case-sensitive, so a name ending in ".PNG" is written as PNG.
                bmp.Save(path, path.EndsWith(".bmp") ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
            }

            return path;
        }

        [Fact]
        public void LoadRestoresSettingsAndCropCoversPictureBox()
        {
            Properties.Settings.Default.AutoEndCheck = true;
            Call("TrimingForm_Load", null, EventArgs.Empty);

            Assert.Equal(src, Get<TextBox>("SrcTextBox").Text);
            Assert.Equal(des, Get<TextBox>("DesTextBox").Text);
            Assert.True(Get<CheckBox>("AutoEndCheckBox").Checked);
            var box = Get<PictureBox>("MainPictureBox");
            // With no image loaded, the test expects the crop to span the whole picture box.
            Assert.Equal(new[] { 0, 0, box.Width, box.Height }, Crop());
        }

        [Fact]
        public void AppSaveStoresTheBoxes()
        {
            Get<TextBox>("SrcTextBox").Text = des;
            Get<TextBox>("DesTextBox").Text = src;
            Get<CheckBox>("AutoEndCheckBox").Checked = true;

            Call("AppSave");
            // Reload reads back what was persisted, so the asserts show that AppSave saved the
            // values and did not only set them in memory.
            Properties.Settings.Default.Reload();

            Assert.Equal(des, Properties.Settings.Default.SrcText);
            Assert.Equal(src, Properties.Settings.Default.DesText);
            Assert.True(Properties.Settings.Default.AutoEndCheck);
        }

        [Fact]
        public void ImageDroppedOnPictureSetsCropEnd()
        {
            var file = WriteImage(Path.Combine(dir, "p.png"), 120, 90, Color.Red);

            DropOnPicture(file);
            // The crop end is expected to follow the image size, 120 by 90.
            Assert.Equal(new[] { 0, 0, 120, 90 }, Crop());

            // A missing file is expected to leave the previous crop unchanged.
            DropOnPicture(Path.Combine(dir, "none.png"));
            Assert.Equal(new[] { 0, 0, 120, 90 }, Crop());
        }

        [Fact]
        public void FolderDroppedOnTextBoxesFillsThem()
        {
            Call("SrcTextBox_DragDrop", null, Drop(DataFormats.FileDrop, new[] { "/first", "/second" }));
            Call("DesTextBox_DragDrop", null, Drop(DataFormats.FileDrop, new[] { "/third" }));
            Call("SrcTextBox_DragDrop", null, Drop(DataFormats.Text, "/text"));
            Call("DesTextBox_DragDrop", null, Drop(DataFormats.Text, "/text"));

            // Only the first dropped path is expected to be used, and plain text drops are
            // expected to change nothing.
            Assert.Equal("/first", Get<TextBox>("SrcTextBox").Text);
            Assert.Equal("/third", Get<TextBox>("DesTextBox").Text);
        }

        [Fact]
        public void ArrowKeysMoveTheCheckedEdgeWithinThePicture()
        {
            DropOnPicture(WriteImage(Path.Combine(dir, "p.png"), 100, 50, Color.Red));

            Press(Keys.Right, Keys.Right | Keys.Shift, Keys.Down);
            Assert.Equal(new[] { 24, 0, 100, 50 }, Crop());

            Get<RadioButton>("EndYRadioButton").Checked = true;
            Press(Keys.Up, Keys.Up | Keys.Shift);
            // For end_y, one plain press and one shifted press together take 50 down to 39, a step
            // of 11. The radio button's label is expected to show the new value.
            Assert.Equal(new[] { 24, 0, 100, 39 }, Crop());
            Assert.Equal("   39)", Get<RadioButton>("EndYRadioButton").Text);

            // Two shifted downs would carry end_y past the image height, and it is expected to
            // stop at 50. The four left presses are expected to stop start_x at 0.
            Press(Keys.Down | Keys.Shift, Keys.Down | Keys.Shift);
            Get<RadioButton>("StartXRadioButton").Checked = true;
            Press(Keys.Left, Keys.Left, Keys.Left, Keys.Left);

            Assert.Equal(new[] { 0, 0, 100, 50 }, Crop());
            Assert.Equal("   0,", Get<RadioButton>("StartXRadioButton").Text);

            // Each press redraws the lines through one Paint handler, not one more each time.
            var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<PictureBox>("MainPictureBox"));
            // Control keeps its handlers in the Events list under the key held in its private
            // static PaintEvent field.
            Assert.Single(events[typeof(Control).GetField("PaintEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)].GetInvocationList());
        }

        [Fact]
        public void EndXRadioScrollsToTheRightEdge()
        {
            DropOnPicture(WriteImage(Path.Combine(dir, "wide.png"), 2000, 40, Color.Red));
            var panel = Get<Panel>("panel1");

            Get<RadioButton>("EndXRadioButton").Checked = true;

            // AutoScrollPosition reports negative offsets, so the negation gives how far the panel
            // scrolled. For a 2000-pixel-wide image, the right edge is in view when that distance
            // is 2000 minus the client width.
            Assert.Equal(2000 - panel.ClientSize.Width, -panel.AutoScrollPosition.X);
        }

        [Fact]
        public void StartSavesEachImageCroppedToTheRectangle()
        {
            // The red rectangle spans x 2 to 12 and y 1 to 9, which is exactly the crop set below,
            // so the output is 10 by 8 and every corner should be red.
            var blueWithRed = new Rectangle(2, 1, 10, 8);
            var sub = Directory.CreateDirectory(Path.Combine(src, "sub")).FullName;
            // The text file is listed first; the upper-case name counts as an image too.
            File.WriteAllText(Path.Combine(src, "notes.txt"), "no image");
            WriteImage(Path.Combine(sub, "a.PNG"), 20, 10, Color.Blue, blueWithRed, Color.Red);
            WriteImage(Path.Combine(sub, "b.bmp"), 30, 30, Color.Blue, blueWithRed, Color.Red);
            Field("start_x").SetValue(form, 2);
            Field("start_y").SetValue(form, 1);
            Field("end_x").SetValue(form, 12);
            Field("end_y").SetValue(form, 9);

            Call("StartButton_Click", null, EventArgs.Empty);

            // Outputs are expected under each source file's name with a .jpg extension, directly
            // in the destination folder rather than in a sub folder.
            foreach (var name in new[] { "a.jpg", "b.jpg" })
            {
                using (var saved = new Bitmap(Path.Combine(des, name)))
                {
                    Assert.Equal(new Size(10, 8), saved.Size);
                    foreach (var corner in new[] { saved.GetPixel(0, 0), saved.GetPixel(9, 7) })
                    {
                        // The output is JPEG and its compression shifts colours, so the corners
                        // are checked against thresholds rather than for exact red.
                        Assert.True(corner.R > 200 && corner.B < 60, name + " " + corner);
                    }
                }
            }

            // Start moved past the end leaves nothing to crop: a message instead of a crash.
            Array.ForEach(Directory.GetFiles(des), File.Delete);
            Press(Keys.Right, Keys.Right);
            Assert.Equal("エラー", CallClosingMessageBox("StartButton_Click"));
            // The destination stays empty, so nothing was written before the error.
            Assert.Empty(Directory.GetFiles(des));
        }

        [Fact]
        public void SynthesisAndsTheImagesAndSetsCropEndToTheLargest()
        {
            WriteImage(Path.Combine(src, "red.png"), 30, 20, Color.Red);
            // The second image is white except for a 10 by 10 lime square in its top left.
            WriteImage(Path.Combine(src, "green.png"), 40, 10, Color.White, new Rectangle(0, 0, 10, 10), Color.Lime);
            File.WriteAllText(Path.Combine(src, "notes.txt"), "no image");

            Call("SynthesisButton_Click", null, EventArgs.Empty);

            var result = (Bitmap)Get<PictureBox>("MainPictureBox").Image;
            // At (5,5), red ANDed with lime gives black.
            Assert.Equal(Color.Black.ToArgb(), result.GetPixel(5, 5).ToArgb());
            // At (20,5), red ANDed with white leaves red.
            Assert.Equal(Color.Red.ToArgb(), result.GetPixel(20, 5).ToArgb());
            // At (35,15), a point outside both images is expected to stay white.
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(35, 15).ToArgb());
            // The crop end is expected to take the widest width (40) and the tallest height (20),
            // which come from different images.
            Assert.Equal(40, Get<int>("end_x"));
            Assert.Equal(20, Get<int>("end_y"));
        }

        [Fact]
        public void ImageTypeInThePathDecidesWhatCounts()
        {
            // The list counts as soon as one path has an image type, here the gif.
            Assert.True((bool)Call("check_picture_file_count", (object)new[] { "/d/notes.txt", "/d/a.gif" }));
            Assert.False((bool)Call("check_picture_file_count", (object)new[] { "/d/notes.txt" }));

            var text = Path.Combine(src, "notes.txt");
            File.WriteAllText(text, "no image");
            Call("TrimingMain", text);

            // A lone text file is expected to produce no output.
            Assert.Empty(Directory.GetFiles(des));
        }
    }
}
