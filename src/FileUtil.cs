/*
 * Resolves and manages the on-disk locations of a skin-editing tool, all held in static fields.
 * init sets the tool folder from the current directory, and setSkinPath sets the folder and name
 * of the skin being worked on. The other getters build paths by joining those bases with fixed
 * file and folder names. Further helpers delete or copy widget background images inside the skin
 * folder, create a new skin by copying the source template folder, copy directory trees, and pack
 * files into a zip archive.
 */
namespace AndroidSkinTool
{
    using ICSharpCode.SharpZipLib.Zip;
    using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal class FileUtil
    {
        /// <summary>
        /// Every image and settings name below is appended directly to mSkinPath or mSkinToolPath,
        /// which both end in a separator once they are set.
        /// </summary>
        public const string KPicTimeHourTensFile = "n0.png";
        public const string KPicTimeHourUnitsFile = "n9.png";
        public const string KPicTimeMinuteTensFile = "n5.png";
        public const string KPicTimeMinuteUnitsFile = "n8.png";
        public const string KPicTimeColonFile = "colon_b.png";
        public const string KPicTimeAmPmFile = "w_amw.png";
        public const string KPicWidget4x1File = "widget_4x1_bkg.png";
        public const string KPicWidget4x2File = "widget_4x2_bkg.png";
        public const string KPicWidget5x1File = "widget_5x1_bkg.png";
        public const string KPicWidget5x2File = "widget_5x2_bkg.png";
        public const string KPicWeatherIconDay = "w0.png";
        public const string KPicWeatherIconNight = "w30.png";
        public const string KPicWeatherIcon1Day = "x0.png";
        public const string KPicWeatherIcon1Night = "x30.png";
        public const string KPicWeatherIcon2Day = "y0.png";
        public const string KPicWeatherIcon2Night = "y30.png";
        /// <summary>
        /// The KPicBack names repeat the four KPicWidget names, so both sets address the same
        /// files.
        /// </summary>
        public const string KPicBack4x1File = "widget_4x1_bkg.png";
        public const string KPicBack4x2File = "widget_4x2_bkg.png";
        public const string KPicBack5x1File = "widget_5x1_bkg.png";
        public const string KPicBack5x2File = "widget_5x2_bkg.png";
        private const string KSkinElementsFolder = "皮肤素材";
        private const string KDefaultBackFile = "default_back.png";
        public const string KSettingFileName = "setting.xml";
        private const string KSettingDefaultFile = "setting_default.xml";
        public static readonly string KPathSplit = Path.DirectorySeparatorChar.ToString();
        private const string KSkinNameExtend = ".mja";
        private const string KTempFolder = "temp";
        private const string KFontFolder = "fonts";
        public const string KVerifyFile = "verify.xml";
        public const string KPreviewFile = "preview.jpg";
        public const string KLogoFile = "logo.jpg";
        public const string KSrcSkinFolder = "system";
        private const string KAdbFile = "adb.txt";
        private const string KIntroductionFile = "皮肤工具使用说明.docx";
        private const string KXmlExtend = ".xml";
        private const string KPicType1Extend = ".jpg";
        public const string KPicType2Extend = ".png";
        public const string KFontType1Extend = ".ttf";
        public const string KFontType2Extend = ".otf";
        /// <summary>
        /// Until init and setSkinPath run, these bases stay empty and the getters return bare
        /// relative names.
        /// </summary>
        private static string mSkinToolPath = "";
        private static string mSkinPath = "";
        private static string mSkinElementPath = "";
        private static string mSkinName = "";
        private static string mTempDir = "";

        /// <summary>
        /// Picks the background file for the widget size and deletes it from the skin folder. A
        /// style outside the four cases leaves oldName as the folder path itself, for which
        /// File.Exists reports false, so nothing is deleted.
        /// </summary>
        public static void deleteBgFile(TWidgetStyle style)
        {
            string oldName = mSkinPath;
            switch (style)
            {
                case TWidgetStyle.EWidgetStyle_4x1:
                    oldName = oldName + KPicBack4x1File;
                    break;

                case TWidgetStyle.EWidgetStyle_4x2:
                    oldName = oldName + KPicBack4x2File;
                    break;

                case TWidgetStyle.EWidgetStyle_5x1:
                    oldName = oldName + KPicBack5x1File;
                    break;

                case TWidgetStyle.EWidgetStyle_5x2:
                    oldName = oldName + KPicBack5x2File;
                    break;
            }
            deleteIfNoNull(oldName);
        }

        /// <summary>
        /// Deletes only when the file exists, so a missing file is not an error; a null or empty
        /// path simply yields false from File.Exists.
        /// </summary>
        public static void deleteIfNoNull(string fileFullPath)
        {
            if (File.Exists(fileFullPath))
            {
                File.Delete(fileFullPath);
            }
        }

        /// <summary>
        /// Makes the 5x1 background a copy of the 4x1 one, replacing any existing 5x1 file; without
        /// a 4x1 file it does nothing.
        /// </summary>
        public static void generateBg5x1File()
        {
            string oldFile = mSkinPath + KPicBack4x1File;
            if (File.Exists(oldFile))
            {
                copyFile(oldFile, mSkinPath + KPicBack5x1File);
            }
        }

        /// <summary>
        /// Same as generateBg5x1File for the two-row sizes: 4x2 is copied over 5x2 when it exists.
        /// </summary>
        public static void generateBg5x2File()
        {
            string oldFile = mSkinPath + KPicBack4x2File;
            if (File.Exists(oldFile))
            {
                copyFile(oldFile, mSkinPath + KPicBack5x2File);
            }
        }

        public static string getFileNameFromFullPath(string path)
        {
            return Path.GetFileName(path);
        }

        public static string getPathFromFileName(string fileName)
        {
            return Path.GetDirectoryName(fileName);
        }

        /// <summary>
        /// Removes the destination first because File.Copy without the overwrite flag throws when
        /// the target exists.
        /// </summary>
        public static void copyFile(string srcFullPath, string dstFullPath)
        {
            deleteIfNoNull(dstFullPath);
            File.Copy(srcFullPath, dstFullPath);
        }

        /// <summary>
        /// Shows a message and returns false when the template folder is gone, when mSkinPath
        /// already exists, or when any step throws. The new folder name is mSkinName with its
        /// extension cut off: for mSkinName "rain.mja" the template is copied to mSkinToolPath +
        /// "rain". A name without ".mja" gives IndexOf -1, Remove throws, and the catch reports
        /// failure.
        /// </summary>
        public static bool createNewSkinFolder()
        {
            try
            {
                if (!Directory.Exists(mSkinToolPath + KSrcSkinFolder))
                {
                    MessageBox.Show("原始资源文件已不存在, 请上官方论坛重新下载!");
                    return false;
                }
                if (Directory.Exists(mSkinPath))
                {
                    MessageBox.Show("此名称皮肤已存在, 请更换皮肤名称");
                    return false;
                }
                string skinName = mSkinName.Remove(mSkinName.IndexOf(KSkinNameExtend));
                copyDirectory(mSkinToolPath + KSrcSkinFolder, mSkinToolPath + skinName);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                MessageBox.Show("创建新皮肤失败");
                return false;
            }
            return true;
        }

        private static void ensurePathExist(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public static string getAdbFile()
        {
            return (mSkinToolPath + KAdbFile);
        }

        public static string getIntroductionFile()
        {
            return (mSkinToolPath + KIntroductionFile);
        }

        /// <summary>
        /// Expects a path without a trailing separator. For example, "C:\skins\rain" gives skin
        /// path "C:\skins\rain\" and name "rain.mja".
        /// </summary>
        public static void setSkinPath(string path)
        {
            mSkinPath = path + KPathSplit;
            int pos = path.LastIndexOf(KPathSplit);
            mSkinName = path.Substring(pos + 1);
            mSkinName = mSkinName + KSkinNameExtend;
        }

        public static string getSkinName()
        {
            return mSkinName;
        }

        public static string getSkinPath()
        {
            return mSkinPath;
        }

        public static string getSettingFile()
        {
            return mSkinPath + KSettingFileName;
        }

        /// <summary>
        /// Creates the folder relative to the current directory but returns it under mSkinToolPath;
        /// the two agree while the current directory is still the one init read. The result is also
        /// stored in mTempDir and ends with a separator.
        /// </summary>
        public static string getTempDir()
        {
            if (!Directory.Exists(KTempFolder))
            {
                Directory.CreateDirectory(KTempFolder);
            }
            mTempDir = mSkinToolPath + KTempFolder + KPathSplit;
            return mTempDir;
        }

        /// <summary>
        /// Same pattern as getTempDir for the fonts folder, without caching the result.
        /// </summary>
        public static string getFontDir()
        {
            if (!Directory.Exists(KFontFolder))
            {
                Directory.CreateDirectory(KFontFolder);
            }
            return mSkinToolPath + KFontFolder + KPathSplit;
        }

        /// <summary>
        /// Must run before the path getters; the tool folder gets a trailing separator so that file
        /// names can be appended directly.
        /// </summary>
        public static void init()
        {
            mSkinToolPath = Directory.GetCurrentDirectory() + KPathSplit;
            mSkinElementPath = mSkinToolPath + KSkinElementsFolder + KPathSplit;
        }

        public static string getSkinToolPath()
        {
            return mSkinToolPath;
        }

        public static string getDefaultBackPicPath()
        {
            return (mSkinToolPath + KSkinElementsFolder + KPathSplit + KDefaultBackFile);
        }

        public static string getSkinElementPath()
        {
            return mSkinElementPath;
        }

        /// <summary>
        /// Writes each path in filePathsToZip as one entry named by the same index in
        /// fileNamesToSave, so that array needs at least as many items. A null or empty password or
        /// comment is skipped. The password is set before any entry is added, so it applies to the
        /// entries that follow. Each file is read whole into memory before its entry is written.
        /// </summary>
        public static void zipFile(string[] fileNamesToSave, string[] filePathsToZip, string ZipedFileName, int CompressionLevel, string password, string comment)
        {
            // The archive is closed even when a file cannot be read, so it is not left open.
            using (ZipOutputStream zipOutputStream = new ZipOutputStream(File.Open(ZipedFileName, FileMode.Create)))
            {
                if ((password != null) && (password.Length > 0))
                {
                    zipOutputStream.Password = password;
                }
                if ((comment != null) && (comment.Length > 0))
                {
                    zipOutputStream.SetComment(comment);
                }
                zipOutputStream.SetLevel(CompressionLevel);
                int index = 0;
                foreach (string FilePaths in filePathsToZip)
                {
                    FileStream fs = System.IO.File.OpenRead(FilePaths);
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    ZipEntry entry = new ZipEntry(fileNamesToSave[index]);
                    entry.DateTime = DateTime.Now;
                    // The size is taken before the stream is closed, because reading Length on a
                    // closed FileStream throws.
                    entry.Size = fs.Length;
                    fs.Close();
                    zipOutputStream.PutNextEntry(entry);
                    zipOutputStream.Write(buffer, 0, buffer.Length);
                    index++;
                }
                zipOutputStream.Finish();
                zipOutputStream.Close();
            }
        }

        /// <summary>
        /// Copies a tree recursively, overwriting files of the same name. Source directory
        /// attributes are copied only when the destination is newly created, while each copied file
        /// is reset to Normal, which clears flags such as read-only. For "C:\a\x.png" copied into
        /// "C:\b", the target becomes "C:\b\x.png" after the separator is added.
        /// </summary>
        public static void copyDirectory(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
            }
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
            {
                destDirName = destDirName + Path.DirectorySeparatorChar;
            }
            string[] files = Directory.GetFiles(sourceDirName);
            foreach (string file in files)
            {
                System.IO.File.Copy(file, destDirName + Path.GetFileName(file), true);
                System.IO.File.SetAttributes(destDirName + Path.GetFileName(file), FileAttributes.Normal);
            }
            string[] directories = Directory.GetDirectories(sourceDirName);
            foreach (string directoryName in directories)
            {
                copyDirectory(directoryName, destDirName + Path.GetFileName(directoryName));
            }
        }
    }
}
