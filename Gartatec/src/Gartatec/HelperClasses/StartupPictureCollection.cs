/*
 * A list of images that mirrors itself into files named CustomStartupPicture_NNNNNN.jpg in
 * ImagePath, and each image's Tag holds its file path. InitializeFromPath loads files while
 * IsInitialized is false, so they are added without being saved again. After that, each added
 * image is shrunk to a thumbnail, saved as a JPEG and tagged. Each removed image is disposed and
 * its file deleted.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BusinessObject.HelperClasses;

namespace GARTATEC.HelperClasses
{
    public class StartupPictureCollection : BindingList<Image>
    {
        private const string FilenameTemplate = "CustomStartupPicture_{0:000000}.jpg";
        private const string FilenameRegex = @"CustomStartupPicture_(?<number>[0-9]*)\.jpg";

        public Boolean IsInitialized { get; private set; }

        public StartupPictureCollection() { }

        public StartupPictureCollection(string initialPath)
        {
            InitializeFromPath(initialPath);
        }

        public void InitializeFromPath(string path)
        {
            IsInitialized = false;
            // Files that cannot be loaded as images are skipped without notice. IsInitialized is
            // set only after the loop ends.
            foreach (var filename in Directory.GetFiles(path))
            {
                try
                {
                    var image = Image.FromFile(filename);
                    image.Tag = filename;
                    Add(image);
                }
                catch (Exception){}
            }
            IsInitialized = true;
        }

        protected override void InsertItem(int index, Image item)
        {
            if (IsInitialized == true)
            {
                // The thumbnail replaces the incoming image and is exactly 128 by 128, so the
                // aspect ratio is not kept.
                item = item.GetThumbnailImage(128, 128, null, IntPtr.Zero);

                string fileName = GetFileName();
                string completeFilename = Path.Combine(ApplicationController.ImagePath, fileName);
                item.Save(completeFilename, ImageFormat.Jpeg);
                item.Tag = completeFilename;
            }
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // The image is taken before removal so that it can be disposed and its file deleted
            // afterwards. Only an IOException from the delete is ignored.
            var image = this[index];
            base.RemoveItem(index);

            image.Dispose();

            if (IsInitialized == true)
            {
                try
                {
                    File.Delete((string)image.Tag);
                }
                catch (IOException){}
            }
        }

        /// <summary>
        /// Returns one more than the highest number found among existing names, or 1 if none match.
        /// For example, _000003 and _000007 give "CustomStartupPicture_000008.jpg". The format pads
        /// the number to six digits.
        /// </summary>
        private string GetFileName()
        {
            int number = 1;

            foreach (string filename in Directory.GetFiles(ApplicationController.ImagePath))
            {
                string usedFilename = Path.GetFileName(filename);

                if (String.IsNullOrEmpty(usedFilename) == false)
                {
                    Regex regex = new Regex(FilenameRegex);
                    var match = regex.Match(usedFilename);

                    int tmp;
                    if(match.Success == true && Int32.TryParse(match.Groups["number"].Value, out tmp) == true)
                    {
                        tmp++;
                        if (tmp > number)
                        {
                            number = tmp;
                        }
                    }
                }
            }

            return String.Format(FilenameTemplate, number);
        }
    }
}
