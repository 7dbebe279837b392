/*
 * Crops images to one rectangle, or overlays them into one composite. A dropped image becomes the
 * preview and sets the rectangle's far corner. Arrow keys then move whichever edge the radio
 * buttons select. The Start button crops every matching file under the source folder tree into the
 * destination folder as JPEG, on parallel workers, while the Synthesis button ANDs all matching
 * images byte by byte into a single preview. The four crop fields are shared by the key handler,
 * the paint handler and the workers, and the folder paths and auto-end flag are restored from user
 * settings on load and saved on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace Triming
{
    public partial class TrimingForm : Form
    {
        /// <summary>
        /// Crop rectangle in picture-box pixels, with start inclusive and end exclusive. The key
        /// handler clamps each value to 0 through the picture box size, and StartButton requires
        /// end to be greater than start on both axes.
        /// </summary>
        private int start_x;
        private int start_y;
        private int end_x;
        private int end_y;
        /// <summary>
        /// Current paint handler for the crop lines, kept so DrawXORLine can detach it before
        /// adding a new one.
        /// </summary>
        private PaintEventHandler xorLinePaint;
        /// <summary>
        /// Serializes the JPEG saves made by the parallel crop workers.
        /// </summary>
        private readonly object saveLock = new object();

        public TrimingForm()
        {
            InitializeComponent();
        }

        private void TrimingForm_Load(object sender, EventArgs e)
        {
            // Start X is the edge the arrow keys move until another radio button is chosen.
            StartXRadioButton.Checked = true;

            // The picture box must accept drops and take focus; focus matters for the arrow-key
            // handling set up below.
            MainPictureBox.AllowDrop = true;
            MainPictureBox.TabStop = true;
            // Arrow keys count as input for the picture box, so they reach KeyDown instead of moving focus.
            MainPictureBox.PreviewKeyDown += delegate (object s, PreviewKeyDownEventArgs ev) { ev.IsInputKey = ev.KeyCode >= Keys.Left && ev.KeyCode <= Keys.Down; };

            // Restores the folders and auto-end choice that AppSave stored.
            SrcTextBox.Text = Properties.Settings.Default.SrcText;
            DesTextBox.Text = Properties.Settings.Default.DesText;
            AutoEndCheckBox.Checked = Properties.Settings.Default.AutoEndCheck;

            // The initial rectangle covers the whole picture box at its size at this moment.
            start_x = 0;
            start_y = 0;
            end_x = MainPictureBox.Width;
            end_y = MainPictureBox.Height;

            // Moves the picture box to the panel's top-left so its coordinates start at the scroll
            // origin.
            MainPictureBox.Location = new Point(0, 0);

            // Format "   0" prints the value after three literal spaces, so 42 shows as "   42,".
            StartXRadioButton.Text = start_x.ToString("   0") + ",";
            StartYRadioButton.Text = start_y.ToString("   0") + ")-(";
            EndXRadioButton.Text = end_x.ToString("   0") + ",";
            EndYRadioButton.Text = end_y.ToString("   0") + ")";
        }

        private void TrimingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppSave();

            // Ends the whole process right after saving, not only the form's message loop.
            Environment.Exit(0);
        }

        private void AppSave()
        {
            Properties.Settings.Default.SrcText = SrcTextBox.Text;
            Properties.Settings.Default.DesText = DesTextBox.Text;
            Properties.Settings.Default.AutoEndCheck = AutoEndCheckBox.Checked;
            Properties.Settings.Default.Save();
        }

        private void MainPictureBox_DragDrop(object sender, DragEventArgs e)
        {
            // Ignores drops that carry no file list.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == false)
            {
                return;
            }

            var data = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // Only the first dropped path is used, and it must be an existing file, so a dropped
            // folder is ignored.
            if (!File.Exists(data[0]))
            {
                return;
            }

            // The picture box loads the image from the path itself; the file is opened again below
            // only to read its size.
            MainPictureBox.ImageLocation = data[0];

            // Sets the far corner to the image size, so a 1024x768 image gives end (1024, 768);
            // start stays as it was.
            using (Image img = Image.FromFile(data[0]))
            {
                end_x = img.Width;
                end_y = img.Height;
            }
        }

        private void MainPictureBox_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any drag, leaving the filtering to the drop handler.
            e.Effect = DragDropEffects.All;
        }

        private void SrcTextBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == false)
            {
                return;
            }

            var data = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // The text box takes the first dropped path as is; StartButton checks later that it is
            // a folder.
            SrcTextBox.Text = data[0];
        }

        private void DesTextBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == false)
            {
                return;
            }

            var data = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            DesTextBox.Text = data[0];
        }

        private void SrcTextBox_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void DesTextBox_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // ディレクトリの存在確認
            if (!Directory.Exists(SrcTextBox.Text))
            {
                MessageBox.Show("変換元フォルダは存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!Directory.Exists(DesTextBox.Text))
            {
                MessageBox.Show("変換先フォルダは存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ファイルリスト取得
            var files = Directory.GetFiles(SrcTextBox.Text, "*", SearchOption.AllDirectories);

            // Passes if any path anywhere in the tree counts as an image; each worker skips the
            // non-image files later.
            if (!check_picture_file_count(files))
            {
                MessageBox.Show("画像ファイルが存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Rejects an empty or inverted rectangle: start_x 300 with end_x 300, for example,
            // gives zero width, which a new Bitmap would not accept.
            if (end_x <= start_x || end_y <= start_y)
            {
                MessageBox.Show("切抜範囲がありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The buttons stay disabled for the whole run because the parallel loop below blocks
            // this UI thread until every file is done.
            StartButton.Enabled = false;
            SynthesisButton.Enabled = false;

            // Shows the first matching path in the list as the preview.
            MainPictureBox.Image = Image.FromFile(Array.Find(files, file => check_picture_file_count(new[] { file })));

            // Each file is cropped on its own, and the loop returns only after all workers finish.
            Parallel.ForEach(files, file =>
            {
                TrimingMain(file);
            });

            // With auto end on, settings are saved and the process exits as soon as cropping
            // completes, so the buttons are not re-enabled.
            if (AutoEndCheckBox.Checked)
            {
                AppSave();

                Environment.Exit(0);
            }

            StartButton.Enabled = true;
            SynthesisButton.Enabled = true;
        }

        /// <summary>
        /// Skips any path that check_picture_file_count does not count as an image, so a folder
        /// name such as "jpg_in" also passes. Runs on worker threads and reads the crop fields and
        /// DesTextBox only.
        /// </summary>
        private void TrimingMain(string filePath)
        {
            // 画像ファイルチェック
            if (!check_picture_file_count(new[] { filePath }))
            {
                return;
            }

            // 切抜画像領域作成
            Bitmap desBmp = new Bitmap(end_x - start_x, end_y - start_y);
            // Source region to copy. For example, start (100, 50) and end (300, 250) give a
            // 200x200 output whose pixel (0, 0) is source pixel (100, 50).
            Rectangle rect = new Rectangle(start_x, start_y, end_x - start_x, end_y - start_y);

            // 描画用の座標Pは左上 = 0,0
            Point destPoint = new Point(0, 0);

            using (Graphics g = Graphics.FromImage(desBmp))
            {
                // The white fill comes first, so any part of the rectangle lying outside a smaller
                // source image stays white in the output.
                g.Clear(Color.White);
            }

            using (Bitmap srcBmp = new Bitmap(filePath))
            using (Graphics g = Graphics.FromImage(desBmp))
            {
                // Copies the source rectangle one-to-one, in pixel units, to the output's origin.
                g.DrawImage(srcBmp, new Rectangle(destPoint, rect.Size), rect, GraphicsUnit.Pixel);
            }

            var desFileName = Path.GetFileNameWithoutExtension(filePath);
            var desSaveFile = DesTextBox.Text;

            // Only the base name is kept, so same-named files in different subfolders, or a.png
            // beside a.jpg, write one output file and the last writer wins; the lock keeps two
            // workers from writing it at once.
            desSaveFile = Path.Combine(desSaveFile, desFileName);
            // The extension is always .jpg, matching the JPEG encoder used below, whatever the
            // source format.
            desSaveFile += ".jpg";

            lock (saveLock)
            {
                desBmp.Save(desSaveFile, System.Drawing.Imaging.ImageFormat.Jpeg);
            }

            desBmp.Dispose();
        }

        /// <summary>
        /// The handler reads the fields at paint time, so Invalidate is enough to show the current
        /// rectangle. The handler of the previous call is removed, so only one draws.
        /// </summary>
        private void DrawXORLine()
        {
            MainPictureBox.Paint -= xorLinePaint;
            xorLinePaint = delegate (object sender, PaintEventArgs e)
            {
                e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy; // 色を重ねずに上書
                e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed; // 描画速度優先

                using (Pen pen = new Pen(Color.Black, 1))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                    // Two horizontal lines at the start and end rows and two vertical lines at the
                    // start and end columns mark the crop rectangle; each spans the full picture
                    // box.
                    e.Graphics.DrawLine(pen, 0, start_y, MainPictureBox.Width, start_y);
                    e.Graphics.DrawLine(pen, 0, end_y, MainPictureBox.Width, end_y);
                    e.Graphics.DrawLine(pen, start_x, 0, start_x, MainPictureBox.Height);
                    e.Graphics.DrawLine(pen, end_x, 0, end_x, MainPictureBox.Height);
                }
            };
            MainPictureBox.Paint += xorLinePaint;

            MainPictureBox.Invalidate();
        }

        private void TrimingForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Left and Right move the selected X edge by 8 pixels, or 16 with Shift. Up and
                // Down move the selected Y edge by 1, or 10 with Shift. The radio buttons share
                // one group box, so only one edge moves at a time.
                case Keys.Left:
                    if (StartXRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            start_x -= 16;
                        }
                        else
                        {
                            start_x -= 8;
                        }
                    }

                    if (EndXRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            end_x -= 16;
                        }
                        else
                        {
                            end_x -= 8;
                        }
                    }
                    break;
                case Keys.Right:
                    if (StartXRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            start_x += 16;
                        }
                        else
                        {
                            start_x += 8;
                        }
                    }

                    if (EndXRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            end_x += 16;
                        }
                        else
                        {
                            end_x += 8;
                        }
                    }
                    break;
                case Keys.Up:
                    if (StartYRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            start_y -= 10;
                        }
                        else
                        {
                            start_y--;
                        }
                    }

                    if (EndYRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            end_y -= 10;
                        }
                        else
                        {
                            end_y--;
                        }
                    }
                    break;
                case Keys.Down:
                    if (StartYRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            start_y += 10;
                        }
                        else
                        {
                            start_y++;
                        }
                    }

                    if (EndYRadioButton.Checked)
                    {
                        if (e.Shift)
                        {
                            end_y += 10;
                        }
                        else
                        {
                            end_y++;
                        }
                    }
                    break;
            }

            // Clamps every edge to 0 through the picture box size after the move; start_x 4 with
            // Left, for example, gives -4, which is stored as 0. Start may still pass end here,
            // and StartButton rejects that case.
            if (start_x < 0)
            {
                start_x = 0;
            }

            if (start_x > MainPictureBox.Width)
            {
                start_x = MainPictureBox.Width;
            }

            if (start_y < 0)
            {
                start_y = 0;
            }

            if (start_y > MainPictureBox.Height)
            {
                start_y = MainPictureBox.Height;
            }

            if (end_x < 0)
            {
                end_x = 0;
            }

            if (end_x > MainPictureBox.Width)
            {
                end_x = MainPictureBox.Width;
            }

            if (end_y < 0)
            {
                end_y = 0;
            }

            if (end_y > MainPictureBox.Height)
            {
                end_y = MainPictureBox.Height;
            }

            // Redraws the lines and relabels the radio buttons to show the new edges.
            DrawXORLine();

            StartXRadioButton.Text = start_x.ToString("   0") + ",";
            StartYRadioButton.Text = start_y.ToString("   0") + ")-(";
            EndXRadioButton.Text = end_x.ToString("   0") + ",";
            EndYRadioButton.Text = end_y.ToString("   0") + ")";
        }

        private void MainPictureBox_Click(object sender, EventArgs e)
        {
            // Clicking takes focus so the arrow keys reach the picture box.
            MainPictureBox.Focus();
        }

        /// <summary>
        /// Returns true if any path contains one of the substrings after its first character, in
        /// upper or lower case.
        /// </summary>
        private bool check_picture_file_count(string[] files)
        {
            foreach (var path in files)
            {
                // Lowercasing makes the test case-insensitive, so "Photo.PNG" matches "png".
                var file = path.ToLowerInvariant();

                // For example, a relative "png_list.txt" fails, while the full path
                // C:\x\png_list.txt passes because "png" sits past index 0.
                if ((file.IndexOf("jpg") > 0) || (file.IndexOf("jpeg") > 0) ||
                    (file.IndexOf("png") > 0) || (file.IndexOf("gif") > 0) || (file.IndexOf("bmp") > 0))
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe void SynthesisButton_Click(object sender, EventArgs e)
        {
            // ディレクトリの存在確認
            if (!Directory.Exists(SrcTextBox.Text))
            {
                MessageBox.Show("変換元フォルダは存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!Directory.Exists(DesTextBox.Text))
            {
                MessageBox.Show("変換先フォルダは存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ファイルリスト取得
            var files = Directory.GetFiles(SrcTextBox.Text, "*", SearchOption.AllDirectories);

            if (!check_picture_file_count(files))
            {
                MessageBox.Show("画像ファイルが存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Keeps only the matching paths, so files[0] below exists and each path is opened as
            // an image.
            files = Array.FindAll(files, file => check_picture_file_count(new[] { file }));

            StartButton.Enabled = false;
            SynthesisButton.Enabled = false;

            DrawXORLine();

            // The first image is kept in a variable so it can be disposed once the picture box
            // shows the composite instead.
            Image firstImage = MainPictureBox.Image = Image.FromFile(files[0]);

            // The canvas size is the largest width and the largest height seen, taken separately,
            // so 800x600 and 640x900 give 800x900.
            int wid = 0;
            int hei = 0;

            // Only the files that check_picture_file_count counts as images are opened.
            foreach (string strFile in files)
            {
                using (Image tmpImage = Image.FromFile(strFile))
                {
                    if (wid < tmpImage.Width)
                    {
                        wid = tmpImage.Width;
                    }

                    if (hei < tmpImage.Height)
                    {
                        hei = tmpImage.Height;
                    }
                }
            }

            // The crop end is set to the canvas size; start is unchanged.
            end_x = wid;
            end_y = hei;

            // Both bitmaps have the same size and the default pixel format, so their strides match
            // and one byte count serves both.
            Bitmap oneSheet = new Bitmap(wid, hei);
            Bitmap resultSheet = new Bitmap(wid, hei);

            using (Graphics g = Graphics.FromImage(resultSheet)) // 背景を白く塗りつぶす
            {
                g.Clear(Color.White);
            }

            foreach (string sFileName in files)
            {
                using (Graphics g = Graphics.FromImage(oneSheet))
                {
                    // Each image is drawn onto a freshly whitened sheet, so the areas it doesn't
                    // cover stay white and leave the composite unchanged under the AND.
                    g.Clear(Color.White); // 空白スペースの効果が欲しい場合は白く塗りつぶさない
                }

                var bmpOne = new Bitmap(sFileName);
                var rectOne = new Rectangle(0, 0, bmpOne.Width, bmpOne.Height);

                using (Graphics g = Graphics.FromImage(oneSheet))
                {
                    // Draws the image at the top-left at its own pixel size, without scaling it to
                    // the canvas.
                    g.DrawImage(bmpOne, rectOne);
                }

                bmpOne.Dispose();

                // ビットマップのピクセルデータにアクセス可能にする
                System.Drawing.Imaging.BitmapData data1 = oneSheet.LockBits(new Rectangle(0, 0, oneSheet.Width, oneSheet.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, oneSheet.PixelFormat);
                System.Drawing.Imaging.BitmapData data2 = resultSheet.LockBits(new Rectangle(0, 0, resultSheet.Width, resultSheet.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, resultSheet.PixelFormat);

                //1ピクセルあたりのバイト数を取得（アルファチャンネルの有無にかかわらず正確に）
                int depth = Image.GetPixelFormatSize(oneSheet.PixelFormat) / 8;

                //合計バイト数を取得
                int bytes = data1.Stride * oneSheet.Height;

                //ピクセルデータをコピーするための配列を作成
                byte[] values_1 = new byte[bytes];
                byte[] values_2 = new byte[bytes];

                //ビットマップの最初のピクセルデータのアドレスをコピー先の配列にコピー
                Marshal.Copy(data1.Scan0, values_1, 0, bytes);
                Marshal.Copy(data2.Scan0, values_2, 0, bytes);

                // Each byte of the composite becomes the bitwise AND of itself and the new sheet.
                // White (255) keeps the other value, so darker marks accumulate; for example, 240
                // AND 60 gives 48.
                fixed (byte* ptr2 = values_2)
                {
                    //1ピクセルずつ処理
                    for (int i = 0; i < bytes;)
                    {
                        //各チャンネルの論理積を取る
                        for (int k = 0; k < depth; k++)
                        {
                            ptr2[i + k] = (byte)(values_1[i + k] & values_2[i + k]);
                        }

                        i += depth;
                    }
                }

                // Writes the merged bytes back before unlocking; otherwise the changes would exist
                // only in the managed array.
                Marshal.Copy(values_2, 0, data2.Scan0, values_2.Length);

                // ビットマップのピクセルデータにアクセスを解除する
                oneSheet.UnlockBits(data1);
                resultSheet.UnlockBits(data2);

                // The same composite bitmap is assigned after each image, so after the last pass
                // it holds the final result.
                MainPictureBox.Image = resultSheet;
            }

            // Disposed only after the picture box has switched to the composite.
            firstImage.Dispose();
            oneSheet.Dispose();

            StartButton.Enabled = true;
            SynthesisButton.Enabled = true;
        }

        private void StartXRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // AutoScrollPosition reads back as negative offsets but is set with positive ones,
            // hence Math.Abs. This scrolls to the left edge, keeps the vertical position and
            // focuses the picture box for the arrow keys.
            panel1.AutoScrollPosition = new Point(0, Math.Abs(panel1.AutoScrollPosition.Y));

            MainPictureBox.Focus();
        }

        private void StartYRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The same pattern, scrolling to the top edge and keeping the horizontal position.
            panel1.AutoScrollPosition = new Point(Math.Abs(panel1.AutoScrollPosition.X), 0);

            MainPictureBox.Focus();
        }

        private void EndXRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Scrolls to the right edge: a 1200-pixel-wide picture in a 771-pixel client area
            // gives 429, and a picture narrower than the panel gives 0.
            int scrollX = (MainPictureBox.Width - panel1.ClientSize.Width);

            if (scrollX < 0)
            {
                scrollX = 0;
            }

            panel1.AutoScrollPosition = new Point(scrollX, Math.Abs(panel1.AutoScrollPosition.Y));

            MainPictureBox.Focus();
        }

        private void EndYRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The same as for the end X edge, but scrolling vertically to the bottom.
            int scrollY = (MainPictureBox.Height - panel1.ClientSize.Height);

            if (scrollY < 0)
            {
                scrollY = 0;
            }

            panel1.AutoScrollPosition = new Point(Math.Abs(panel1.AutoScrollPosition.X), scrollY);

            MainPictureBox.Focus();
        }
    }
}
