/*
 * Keeps one shared record of the skin image and script file names registered for three target
 * platforms, and builds bitmap container files from PNG images. Each Add method puts a file into a
 * per-platform list and into that platform's all-files list; currentVersion then picks which set
 * ChangeToCurrentVersion copies into the working lists and which set GetCheckFileList and
 * GetMjsFileList return. Existence checks resolve names under a working directory and list the
 * missing ones in a message box. GenerateMBM turns each PNG into a 24-bit colour bitmap and a grey
 * mask taken from its alpha channel, then runs bmconv.exe once over all of them to write one mbm
 * file; DeleteMidBmps can remove those intermediate bitmaps afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using AndroidSkinTool.Forms;
using System.Windows.Forms;
using System.IO.Compression;

namespace AndroidSkinTool
{
    /// <summary>
    /// Single shared holder of file lists and helpers; obtain it through GetInstance, since the
    /// constructor is private.
    /// </summary>
    public class CommonUtil
    {
        /// <summary>
        /// The lazily created instance returned by GetInstance.
        /// </summary>
        private static CommonUtil iSelf;
        public static string m_FontColor;
        /// <summary>
        /// Names queued by AddFile and tested by IsAnyFileExist; ClearFile empties it.
        /// </summary>
        ArrayList arrFiles = new ArrayList();

        //save all the folder info
        public static FormMain m_FrmMain=null;
        public string m_WorkingDir;
        public ArrayList weatherIconFiles = new ArrayList();
        /// <summary>
        /// Working lists for the selected platform; ChangeToCurrentVersion clears and refills
        /// desktopFiles, elementFiles and backgroundFiles from the matching per-platform lists
        /// below.
        /// </summary>
        public List<PngFile> desktopFiles = new List<PngFile>();
        public List<PngFile> elementFiles = new List<PngFile>();
        public ArrayList backgroundFiles = new ArrayList();
        public ArrayList bignumberFiles = new ArrayList();
        public ArrayList detailFiles = new ArrayList();

        //folder use status
        public static bool m_UseDesktop = false;
        public static bool m_UseElement = false;
        public static bool m_UseBignumber = false;
        public static bool m_UseBackground = false;
        public static bool m_UseWeatherIcon = false;
        public static bool m_UseDetail = false;
        public static bool m_MainUISettingSaved = false;
        public static bool m_DesktopSettingSaved = false;
        public static bool m_UseExistingMBM = false;
        public static bool m_UseDIYDesktop= true;
        public bool m_UseDefaultWorkingDir = true;

        /// <summary>
        /// Per-platform source lists, filled by the Add methods according to their platform
        /// argument.
        /// </summary>
        public List<PngFile> desktop2ndFiles = new List<PngFile>();
        public List<PngFile> element2ndFiles = new List<PngFile>();
        public ArrayList background2ndFiles = new ArrayList();
        public List<string> mjs2ndFileList = new List<string>();

        public List<PngFile> desktop3rdFiles = new List<PngFile>();
        public List<PngFile> element3rdFiles = new List<PngFile>();
        public ArrayList background3rdFiles = new ArrayList();
        public List<string> mjs3rdFileList = new List<string>();

        public List<PngFile> desktop5thFiles = new List<PngFile>();
        public List<PngFile> element5thFiles = new List<PngFile>();
        public ArrayList background5thFiles = new ArrayList();
        public List<string> mjs5thFileList = new List<string>();

        /// <summary>
        /// Every name registered for a platform, used as the check list that GetCheckFileList
        /// returns for currentVersion.
        /// </summary>
        public ArrayList allFiles2nd = new ArrayList();
        public ArrayList allFiles3rd = new ArrayList();
        public ArrayList allFiles5th = new ArrayList();

        /// <summary>
        /// Filled by IsAnyFileExist with the bare names of queued files that were found.
        /// </summary>
        public ArrayList mjsFiles = new ArrayList();

        /// <summary>
        /// Selects the platform used by ChangeToCurrentVersion, GetMjsFileList and
        /// GetCheckFileList; starts at the third platform.
        /// </summary>
        public int currentVersion = (int)AndroidSkinPlatform.PLATFORM_3RD;
        public string skinName = "";
        private CommonUtil()
        {

        }
        /// <summary>
        /// Creates the instance on first call and returns the same one afterwards.
        /// </summary>
        public static CommonUtil GetInstance()
        {
            try
            {
                if (iSelf == null)
                {
                    iSelf = new CommonUtil();
                }
                return iSelf;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Call after changing currentVersion so the working lists match it; if currentVersion
        /// matches none of the three platforms, the three working lists are left empty.
        /// </summary>
        public void ChangeToCurrentVersion()
        {
            desktopFiles.Clear();
            elementFiles.Clear();
            backgroundFiles.Clear();
            switch (currentVersion)
            {
                    
                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    backgroundFiles.AddRange(background2ndFiles);
                    desktopFiles.AddRange(desktop2ndFiles);
                    elementFiles.AddRange(element2ndFiles);
                    break;
                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    backgroundFiles.AddRange(background3rdFiles);
                    desktopFiles.AddRange(desktop3rdFiles);
                    elementFiles.AddRange(element3rdFiles);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    backgroundFiles.AddRange(background5thFiles);
                    desktopFiles.AddRange(desktop5thFiles);
                    elementFiles.AddRange(element5thFiles);
                    break;
            }
        }
       
        /// <summary>
        /// Appends the fileName of each PngFile in pngList to fileList, in list order.
        /// </summary>
        private void addPngFileToAllFile(List<PngFile> pngList, ArrayList fileList)
        {
            foreach (PngFile png in pngList)
            {
                fileList.Add(png.fileName);
            }
        }
        public void AddFile(string sFileName)
        {
            arrFiles.Add(sFileName);
        }

        /// <summary>
        /// Weather icons go only into the second platform's check list, not the third or fifth.
        /// </summary>
        public void AddWeahterIconFile(string sFileName)
        {
            weatherIconFiles.Add(sFileName);
            //added to 2nd allfile list
            allFiles2nd.Add(sFileName);
        }
        /// <summary>
        /// Wraps the name in a PngFile carrying useMaskOnly, which GenerateMBM later reads to
        /// decide whether a colour bitmap is written for it; an unknown platform value records
        /// nothing.
        /// </summary>
        public void AddDeskTopFile(int platform, string sFileName, bool useMaskOnly)
        {
            PngFile png = new PngFile(sFileName,useMaskOnly);
            switch (platform)
            {
                case (int)AndroidSkinPlatform.PLATFORM_2ND:    
                    desktop2ndFiles.Add(png);
                    allFiles2nd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    desktop3rdFiles.Add(png);
                    allFiles3rd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    desktop5thFiles.Add(png);
                    allFiles5th.Add(sFileName);
                    break;
            }
        }
        /// <summary>
        /// Detail files are recorded only for the third platform; the other two cases return
        /// without storing anything.
        /// </summary>
        public void AddDetailFile(int platform, string sFileName)
        {
            switch (platform)
            {
                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                //do not support 2nd platform
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    detailFiles.Add(sFileName);
                    allFiles3rd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    //do not support 5th
                    break;
            }
        }
        /// <summary>
        /// Same routing as AddDeskTopFile, but into the element lists.
        /// </summary>
        public void AddElementFile(int platform, string sFileName, bool useMaskOnly)
        {
            PngFile png = new PngFile(sFileName, useMaskOnly);
            switch (platform)
            {

                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    element2ndFiles.Add(png);
                    allFiles2nd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    element3rdFiles.Add(png);
                    allFiles3rd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    element5thFiles.Add(png);
                    allFiles5th.Add(sFileName);
                    break;
            }
        }
        /// <summary>
        /// Big-number files are platform independent, so the name is added to all three check lists
        /// at once.
        /// </summary>
        public void AddBignumberFile(string sFileName)
        {
            bignumberFiles.Add(sFileName);
            //add all platform
            allFiles2nd.Add(sFileName);
            allFiles3rd.Add(sFileName);
            allFiles5th.Add(sFileName);
        }
        /// <summary>
        /// Backgrounds are plain names, not PngFile objects, so they always get both a colour and a
        /// mask bitmap in the ArrayList overload of GenerateMBM.
        /// </summary>
        public void AddBackgroundFile(int platform, string sFileName)
        {
            switch (platform)
            {
                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    background2ndFiles.Add(sFileName);
                    allFiles2nd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    background3rdFiles.Add(sFileName);
                    allFiles3rd.Add(sFileName);
                    break;

                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    background5thFiles.Add(sFileName);
                    allFiles5th.Add(sFileName);
                    break;
            }
        }
        /// <summary>
        /// Records a script name only in the matching platform's list; GetMjsFileList hands that
        /// list back for currentVersion.
        /// </summary>
        public void AddMjsFileList(int platform,string fileName)
        {
            switch (platform)
            {
                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    mjs2ndFileList.Add(fileName);
                    break;
                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    mjs3rdFileList.Add(fileName);
                    break;
                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    mjs5thFileList.Add(fileName);
                    break;
            }
        }
        public void ClearFile()
        {
            arrFiles.Clear();
        }
        /// <summary>
        /// Returns true if at least one queued name exists under workPath; an empty queue gives
        /// false and leaves mjsFiles empty.
        /// </summary>
        public bool IsAnyFileExist(string workPath)
        {
            mjsFiles.Clear();
            bool result = false;
            for (int i = 0; i < arrFiles.Count; i++)
            {
                string sFileName = arrFiles[i] as string;
                // Names are joined to workPath with a backslash, so entries are expected to be
                // relative to that folder.
                FileInfo file = new FileInfo(workPath+"\\"+sFileName);

                if (file.Exists)
                {
                    mjsFiles.Add(file.Name);
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns true when every name in checkFiles exists under workPath; otherwise shows the
        /// missing names, one per line, and returns false unless canIgnore is set and the user
        /// presses OK.
        /// </summary>
        public bool IsFilesExist(string workPath,ArrayList checkFiles,bool canIgnore)
        {
            bool result = true;
            string notExistFiles=null;

            for (int i = 0; i < checkFiles.Count; i++)
            {
                string sFileName = checkFiles[i].ToString();
                // Any name containing skin.txt, in any letter case, is skipped and never counted
                // as missing.
                if (sFileName.ToUpper().IndexOf("SKIN.TXT") != -1) continue;
                FileInfo file = new FileInfo(workPath +"\\"+ sFileName);

                if (!file.Exists)
                {
                    // notExistFiles starts null, and concatenating null gives an empty string, so
                    // the first missing name needs no special case.
                    notExistFiles = notExistFiles+file.Name+"\r\n";
                    result = false;
                }
            }
            if (result == false)
            {
                // With canIgnore the user is told the installed skin will fall back to default
                // files and may continue; without it the message says the skin cannot be
                // generated.
                if (canIgnore)
                {
                    DialogResult dr = MessageBox.Show(@"以下文件不存在："+"\r\n"+notExistFiles+",皮肤安装后将使用默认皮肤文件,是否继续?", "提示",
                                  MessageBoxButtons.OKCancel,
                                  MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.OK)
                        return true;
                    else
                        return false;
                }
                else
                {
                    MessageBox.Show(@"以下文件不存在：" + "\r\n" + notExistFiles + ",无法生成皮肤");
                    return false;
                }
            }

            return result;


        }
        /// <summary>
        /// Like IsFilesExist without the skip rule or the choice: missing names are joined with
        /// commas, shown once, and false is returned.
        /// </summary>
        public bool IsBmpFilesExist(string workPath, IList list)
        {
            bool result = true;
            string notExistFiles=null;

            for (int i = 0; i < list.Count; i++)
			{
                string sFileName = list[i].ToString();
                FileInfo file = new FileInfo(workPath +"\\"+ sFileName);

                if (!file.Exists)
                {
                    notExistFiles = notExistFiles + file.Name + ",";
                    result = false;
                }
            }
            if (result == false)
            {
                MessageBox.Show("以下文件不存在："+notExistFiles+"请检查后重试！");
            }

            return result;


        }

        /// <summary>
        /// Starts cmd.exe in workdir with batFile as its arguments, then also writes each line of
        /// batFile to the shell's standard input and ends with EXIT so the shell quits.
        /// </summary>
        public void RunBatFile(string batFile,string workdir)
        {
            try
            {
                ProcessStartInfo start = new ProcessStartInfo("cmd.exe");

                // Do not use OS shell
                start.UseShellExecute=false; 
                start.RedirectStandardOutput = true;
                start.RedirectStandardInput=true;
                start.RedirectStandardError=true;
                start.CreateNoWindow=true;
                // batFile is opened again below with File.OpenText, which resolves a relative path
                // against the process's current directory, not against workdir.
                start.Arguments = batFile;
                start.WorkingDirectory = workdir;

                Process p = Process.Start(start);


                StreamReader sReader = File.OpenText (batFile);
                StreamReader strmStdOut = p.StandardOutput;
                StreamWriter strmStdIn=p.StandardInput;

                while (sReader.Peek() != -1)
                {

                    strmStdIn.WriteLine(sReader.ReadLine());
                }

                strmStdIn.WriteLine("EXIT \n");
                sReader.Close();
                p.Close();

                String strRst = strmStdOut.ReadToEnd().Trim();
                strmStdIn.Close();
                strmStdOut.Close();
            }
            catch (Exception ex)
            { 
                throw ex;
            }
        }
        /// <summary>
        /// Writes MJ_&lt;name&gt;.bmp and MJ_&lt;name&gt;_mask.bmp next to the PNG; GenerateMBM
        /// relies on exactly these names when it builds the bmconv arguments.
        /// </summary>
        public void CvtPng2bmp(string fullname)
        {

            // Everything after the last backslash; for C:\skin\icon.png this is icon.png.
            string shortname = fullname.Substring(fullname.LastIndexOf("\\") + 1);
            Bitmap b = LoadBitmap(fullname);

            int iHeight = b.Height;
            int iWidth = b.Width;

            // Both outputs are 24-bit with no alpha channel: one keeps the colour, the other
            // stores transparency as a grey level.
            Bitmap mbm = new Bitmap(iWidth, iHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Bitmap mask_mbm = new Bitmap(iWidth, iHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            Color m;//新增颜色
            int r, g, b1, a;
            for (int i = 0; i < iWidth; i++)
            {
                for (int j = 0; j < iHeight; j++)
                {
                    m = b.GetPixel(i, j);
                    int alphaValue = 0;

                    r = m.R;
                    g = m.G;
                    b1 = m.B;
                    a = m.A;

                    // With alphaType set to 3 the switch takes the source alpha as the mask value.
                    int alphaType = 3;

                    switch (alphaType)
                    {
                        case 0:
                            alphaValue = (r + g + b1) / 3;
                            break;
                        case 1:
                            alphaValue = r > g ? r : g;
                            alphaValue = alphaValue > b1 ? alphaValue : b1;
                            break;
                        case 2:
                            alphaValue = (int)(0.7 * r) + (int)(0.2 * g) + (int)(0.1 * b1);
                            break;
                        case 3:
                            alphaValue = a;
                            break;
                    }

                    // A pixel of R200 G100 B50 A128 gives mask grey 128,128,128 and colour
                    // 200,100,50; the alpha leaves the colour bitmap.
                    mask_mbm.SetPixel(i, j, Color.FromArgb(alphaValue, alphaValue, alphaValue));
                    mbm.SetPixel(i, j, Color.FromArgb(r, g, b1));

                }
            }
            // For C:\skin\icon.png this gives C:\skin\MJ_, then C:\skin\MJ_icon.bmp and
            // C:\skin\MJ_icon_mask.bmp; Remove(Length - 4) assumes a four-character extension such
            // as .png.
            string pathname = fullname.Remove(fullname.Length - shortname.Length) + "MJ_";
            string outputBmpName = pathname + shortname.Remove(shortname.Length - 4) + ".bmp";
            string outputMaskBmpName = pathname + shortname.Remove(shortname.Length - 4) + "_mask.bmp";

            mbm.Save(outputBmpName, System.Drawing.Imaging.ImageFormat.Bmp);
            mask_mbm.Save(outputMaskBmpName, System.Drawing.Imaging.ImageFormat.Bmp);
            b.Dispose();
            mbm.Dispose();
            mask_mbm.Dispose();

        }
        /// <summary>
        /// Deletes each .bmp file in path whose name contains any list entry with its last four
        /// characters removed, so a.png removes MJ_a.bmp and MJ_a_mask.bmp, and also any other .bmp
        /// whose name contains a.
        /// </summary>
        public void DeleteMidBmps(string path, IList list)
        {
            DirectoryInfo Folder = new DirectoryInfo(path);
            FileInfo[] FileList = Folder.GetFiles();

            for (int i = 0; i < FileList.Length; i++)
            {
                if (FileList[i].Extension == ".bmp")
                {
                    for (int k = 0; k < list.Count; k++)
                    {
                        // Extension compare above is case-sensitive, so only files ending in
                        // lower-case .bmp are considered.
                        string srcName = list[k].ToString().Remove(list[k].ToString().Length - 4);

                        if (FileList[i].Name.Contains(srcName))
                        {
                            File.Delete(FileList[i].FullName);
                            break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Blocks until bmconv.exe exits; it is looked up by name, and arg supplies the output file
        /// and the list of input bitmaps relative to workdir.
        /// </summary>
        private void RunBmconv(string workdir, string arg)
        {
            ProcessStartInfo start = new ProcessStartInfo("bmconv.exe");

            // Do not use OS shell
            start.UseShellExecute = false;
            // Output that nothing reads is not redirected, so a full pipe cannot stop the tool.
            start.RedirectStandardOutput = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardError = false;
            start.CreateNoWindow = true;
            start.Arguments = arg;
            start.WorkingDirectory = workdir;

            Process p = Process.Start(start);
            p.WaitForExit();

            p.Close();
            p.Dispose();
        }
        /// <summary>
        /// Maps a platform value to its S60 label, returning Unknown for anything else.
        /// </summary>
        public string GetPlatformString(int platform)
        {
            switch (platform)
            {
                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    return "S60V2";

                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    return "S60V3";

                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    return "S60V5";
                default:
                    return "Unknown";
            }
        }
        /// <summary>
        /// Returns the live list for currentVersion, not a copy, so callers that change it change
        /// the stored list; null when currentVersion matches no platform.
        /// </summary>
        public List<string> GetMjsFileList()
        {

            switch (currentVersion)
            {

                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    return mjs2ndFileList;
                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    return mjs3rdFileList;
                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    return mjs5thFileList;
            }
            return null;
        }
        /// <summary>
        /// Returns the check list for currentVersion, suited to IsFilesExist; null when
        /// currentVersion matches no platform.
        /// </summary>
        public ArrayList GetCheckFileList()
        {
            switch (currentVersion)
            {

                case (int)AndroidSkinPlatform.PLATFORM_2ND:
                    return allFiles2nd;
                case (int)AndroidSkinPlatform.PLATFORM_3RD:
                    return allFiles3rd;
                case (int)AndroidSkinPlatform.PLATFORM_5TH:
                    return allFiles5th;
            }
            return null;
        }
        /// <summary>
        /// Every PNG is converted first, because bmconv reads the MJ_ bitmaps that CvtPng2bmp
        /// writes into bmpOutDir.
        /// </summary>
        public void GenerateMBM(string bmpOutDir, string mbmFile, List<PngFile> pngFiles)
        {


            foreach (PngFile png in pngFiles)
            {
                CvtPng2bmp(bmpOutDir + "\\" + png.fileName);

            }
            
            // For out.mbm with a.png and mask-only b.png, arg becomes " out.mbm  /c16MJ_a.bmp
            // /8MJ_a_mask.bmp  /8MJ_b_mask.bmp  "; the order follows the list, colour before mask.
            string arg = " " + mbmFile + "  ";
            string name ; 
            foreach (PngFile png in pngFiles)
            {
                 name= png.fileName;
                name = name.Remove(name.Length - 4);
                // Mask-only entries contribute just their 8-bit mask; the colour bitmap is still
                // written to disk but is not passed to bmconv.
                if (!png.useMaskOnly)
                {
                    arg = arg + "/c16MJ_" + name + ".bmp  ";
                }
                arg = arg + "/8MJ_" + name + "_mask.bmp  ";
            }
            RunBmconv(bmpOutDir, arg);
            
        }
        /// <summary>
        /// Same as the PngFile overload, but every entry gets both a /c16 colour bitmap and a /8
        /// mask, since plain names carry no useMaskOnly flag.
        /// </summary>
        public void GenerateMBM(string bmpOutDir, string mbmFile,ArrayList pngFiles)
        {
            int i = 0;

            for (i = 0; i < pngFiles.Count; i++)
            {
                CvtPng2bmp(bmpOutDir + "\\" + pngFiles[i].ToString());

            }

            string arg = " " + mbmFile + "  ";
            for (int j = 0; j < pngFiles.Count; j++)
            {

                string name = pngFiles[j].ToString();
                name = name.Remove(name.Length - 4);
                arg = arg + "/c16MJ_" + name + ".bmp  ";
                arg = arg + "/8MJ_" + name + "_mask.bmp  ";
            }
            RunBmconv(bmpOutDir, arg);

        }

        /// <summary>
        /// Folder the application was loaded from.
        /// </summary>
        public static string GetBaseDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory;

        }
        /// <summary>
        /// Returns null when the file is missing or cannot be opened as an image, instead of
        /// throwing.
        /// </summary>
        public static Bitmap LoadBitmap(String fullPath)
        {
            Bitmap rst = null;
            if (File.Exists(fullPath))
            {
                try
                {
                    rst = new Bitmap(fullPath);
                }
                catch (Exception)
                {

                }
            }
            return rst;
        }



    }
}
