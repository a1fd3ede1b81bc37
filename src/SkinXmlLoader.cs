namespace AndroidSkinTool
{
	using System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Drawing;
	using global::System.Text;
	using global::System.Windows.Forms;
	using global::System.IO;
	using global::System.Xml;
	using global::System.Globalization;
	using Forms;
	using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// Holds the skin header fields and one SkinInfo per resolution and widget style pair, and
    /// moves them to and from the skin XML file.
    /// </summary>
    public class SkinXmlLoader
    {
        private const string KTagResolutions = "Resolutions";
        public string mSkinName = "";
        public string mAuthorName = "";
        public string mDesp = "";
        public string mMacAddr = "";
        /// <summary>
        /// Always written as SkinEngineVersion on save, whatever version was read in.
        /// </summary>
        public const string engineVersion = "6.3";
        public float mSkinEngineVersion;
        public string mTypeface = "";
        public List<SkinInfo> mSkinTypeList;

        public SkinXmlLoader()
        {
            mSkinTypeList = new List<SkinInfo>();
        }

        /// <summary>
        /// Returns the first entry matching both resolution and widget style, or null when none
        /// matches.
        /// </summary>
        public SkinInfo GetSkin(TScreenType screenType , TWidgetStyle widgetType)
        {
            foreach (SkinInfo inSkinInfo in this.mSkinTypeList)
            {
                if ((inSkinInfo.mScreenType == screenType) && (inSkinInfo.mWidgetStyle == widgetType))
                {
                    return inSkinInfo;
                }
            }
            return null;
        }

        public bool SaveSkinInfoToFile(SkinInfo inSkinInfo)
        {
            return true;
        }

        /// <summary>
        /// Reads only the header attributes of the root element. Any load or parse error is
        /// swallowed, so fields read before the failure keep their new values and the rest keep
        /// their old ones.
        /// </summary>
        public void GetSkinInfoFromVerifyFile(string filePath)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            document.XmlResolver = null;
            try
            {
                document.Load(filePath);
                XmlAttributeCollection attributes = document.DocumentElement.Attributes;
                foreach (XmlAttribute node2 in attributes)
                {
                    Debug.WriteLine("root ab: " + node2.Name + " = " + node2.Value);
                    if (node2.Name.Equals("Author"))
                    {
                        this.mAuthorName = node2.Value;
                    }
                    else if (node2.Name.Equals("Description"))
                    {
                        this.mDesp = node2.Value;
                    }
                    else if (node2.Name.Equals("Name"))
                    {
                        this.mSkinName = node2.Value;
                    }
                    else if (node2.Name.Equals("SkinEngineVersion"))
                    {
                        // The file writes "6.3" with a point whatever the culture.
                        this.mSkinEngineVersion = float.Parse(node2.Value, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills mSkinTypeList from the layout file at inDirName. Returns null for an empty path or
        /// an unloadable file.
        /// </summary>
        public SkinInfo GetSkinInfoFromDirectory(string inDirName)
        {
            if (inDirName.Equals(""))
            {
                return null;
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.Load(inDirName);
            }
            catch (Exception)
            {
                return null;
            }
            Debug.WriteLine("-------------------------------------------------");
            // A verify.xml left in the temp folder by SaveInfoToVerify takes priority over the
            // root attributes. It is deleted after reading, so it applies to one load only. In
            // that case Typeface is not read.
            FileInfo info = new FileInfo(FileUtil.getTempDir() + "verify.xml");
            if (info.Exists)
            {
                this.GetSkinInfoFromVerifyFile(info.FullName);
                FileUtil.deleteIfNoNull(info.FullName);
            }
            else
            {
                try
                {
                    XmlAttributeCollection attributes = document.DocumentElement.Attributes;
                    foreach (XmlAttribute node3 in attributes)
                    {
                        Debug.WriteLine("root ab: " + node3.Name + " = " + node3.Value);
                        if (node3.Name.Equals("Author"))
                        {
                            this.mAuthorName = node3.Value;
                        }
                        else if (node3.Name.Equals("Description"))
                        {
                            this.mDesp = node3.Value;
                        }
                        else if (node3.Name.Equals("Name"))
                        {
                            this.mSkinName = node3.Value;
                        }
                        else if (node3.Name.Equals("SkinEngineVersion"))
                        {
                            this.mSkinEngineVersion = float.Parse(node3.Value, CultureInfo.InvariantCulture);
                        }
                        else if (node3.Name.Equals("Typeface"))
                        {
                            this.mTypeface = node3.Value;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // The root must be named SkinInformation. Otherwise SelectSingleNode returns null, and
            // this line is outside any try block.
            XmlNodeList childNodes = document.SelectSingleNode("SkinInformation").ChildNodes;
            Debug.WriteLine("-------------------------------------------------");
            foreach (XmlNode node5 in childNodes)
            {
                // The Resolutions element holds the resolution summary, not a layout, so it is
                // skipped.
                if (node5.Name.Equals(KTagResolutions))
                {
                    continue;
                }
                SkinInfo item = new SkinInfo();
                XmlAttributeCollection attributes2 = node5.Attributes;
                foreach (XmlAttribute node4 in attributes2)
                {
                    string name = node4.Name;
                    string str2 = node4.Value;
                    Debug.WriteLine("skin ab: " + name + " = " + str2);
                    // Attributes are applied in file order, and unknown names are ignored. Missing
                    // attributes keep the SkinInfo defaults.
                    if (name.Equals("DefaultMaskAlpha"))
                    {
                        item.m_DefaultMaskAlpha = int.Parse(str2);
                        continue;
                    }
                    if (name.Equals("DefaultMaskColor"))
                    {
                        // Colours are hex without a prefix, for example "ffffff" gives 16777215.
                        item.m_DefaultMaskColor = Convert.ToInt32(str2, 16);
                        continue;
                    }
                    if (name.Equals("Resolution"))
                    {
                        item.mScreenType = Gl.getScreenType(str2);
                        continue;
                    }
                    if (name.Equals("UseColorMask"))
                    {
                        // Booleans are compared case-insensitively with "true", so "True" from
                        // bool.ToString() on save reads back as true. Any other text gives false.
                        item.m_UseColorMask = str2.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("useOrgNumberIcon"))
                    {
                        item.mUseOrgNumberIcon = str2.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("useOrgWeahterIcon"))
                    {
                        item.mUseOrgWeatherIcon = str2.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("useOrgBackground"))
                    {
                        item.mUseOrgBackground = str2.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("WidgetType"))
                    {
                        item.mWidgetStyle = Gl.getWidgetStyle(str2);
                    }
                }
                Debug.WriteLine("-------------------------------------------------");
                // Every child that is not DrawText is read as a picture, whatever its element
                // name. Save writes pictures as DrawPicture.
                foreach (XmlNode node6 in node5.ChildNodes)
                {
                    if (node6.Name.Equals("DrawText"))
                    {
                        TextInfo info2 = new TextInfo();
                        XmlAttributeCollection attributes3 = node6.Attributes;
                        foreach (XmlAttribute node7 in attributes3)
                        {
                            string str4 = node7.Name;
                            string str5 = node7.Value;
                            if (str4.Equals("TextKey"))
                            {
                                info2.mUserSettingText = str5;
                            }
                            else if (str4.Equals("Color"))
                            {
                                info2.mColor = Convert.ToInt32(str5, 16);
                            }
                            else if (str4.Equals("Font"))
                            {
                                info2.m_FoneName = str5;
                            }
                            else if (str4.Equals("Direction"))
                            {
                                // Enum.Parse is case-sensitive here and must match the names
                                // Horizontal or Vertical that save writes.
                                info2.m_DirecitonType = (SkinInfo.DirectionType)Enum.Parse(typeof(SkinInfo.DirectionType), str5);
                            }
                            else if (str4.Equals("Align"))
                            {
                                // Any value other than "left" or "center", including an unknown
                                // one, gives right alignment.
                                if ("left".Equals(str5))
                                {
                                    info2.m_Align = SkinInfo.AlignType.AT_LEFT;
                                }
                                else if ("center".Equals(str5))
                                {
                                    info2.m_Align = SkinInfo.AlignType.AT_MID;
                                }
                                else
                                {
                                    info2.m_Align = SkinInfo.AlignType.AT_RIGHT;
                                }
                            }
                            else if (str4.Equals("Bold"))
                            {
                                // Style flags are OR-ed onto the Regular default, so Bold and
                                // Italic together give Bold | Italic.
                                if (str5.ToLower().Equals("true"))
                                {
                                    info2.mFontStyle |= FontStyle.Bold;
                                }
                            }
                            else if (str4.Equals("Italic"))
                            {
                                if (str5.ToLower().Equals("true"))
                                {
                                    info2.mFontStyle |= FontStyle.Italic;
                                }
                            }
                            else if (str4.Equals("Underline"))
                            {
                                if (str5.ToLower().Equals("true"))
                                {
                                    info2.mFontStyle |= FontStyle.Underline;
                                }
                            }
                            else if (str4.Equals("ShadowBlurSize"))
                            {
                                info2.m_ShadowBlurSize = int.Parse(str5);
                            }
                            else if (str4.Equals("ShadowColor"))
                            {
                                info2.mShadowColor = Convert.ToInt32(str5, 16);
                            }
                            else if (str4.Equals("ShadowOffsetX"))
                            {
                                info2.m_ShadowOffsetX = int.Parse(str5);
                            }
                            else if (str4.Equals("ShadowOffsetY"))
                            {
                                info2.m_ShadowOffsetY = int.Parse(str5);
                            }
                            else if (str4.Equals("Size"))
                            {
                                info2.mSize = int.Parse(str5);
                            }
                            else if (str4.Equals("UseShadow"))
                            {
                                info2.m_UseShadow = str5.ToLower().Equals("true");
                            }
                            else if (str4.Equals("X"))
                            {
                                info2.mX = int.Parse(str5);
                            }
                            else if (str4.Equals("Y"))
                            {
                                info2.mY = int.Parse(str5);
                            }
                            else if (str4.Equals("ShadowSize"))
                            {
                                info2.mShadowSize = int.Parse(str5);
                            }
                            else if (str4.Equals("Type"))
                            {
                                // CT_CUSTOM is the only content type, so the attribute value is
                                // not examined.
                                info2.m_ContentType = SkinInfo.TextContentType.CT_CUSTOM;
                            }
                        }
                        item.mTextDrawList.Add(info2);
                        continue;
                    }
                    BmpInfo info4 = new BmpInfo();
                    XmlAttributeCollection attributes4 = node6.Attributes;
                    foreach (XmlAttribute node8 in attributes4)
                    {
                        string str6 = node8.Name;
                        string str7 = node8.Value;
                        if (str6.Equals("FileName"))
                        {
                            info4.mCusTomBmpName = str7;
                            continue;
                        }
                        if (str6.Equals("Height"))
                        {
                            info4.mHeight = int.Parse(str7);
                            continue;
                        }
                        if (str6.Equals("Type"))
                        {
                            // An unknown Type key leaves the picture's default type unchanged.
                            List<BmpDetail> bmpDetailList = BmpAbout.getBmpDetailList();
                            for (int j = 0; j < bmpDetailList.Count; j++)
                            {
                                if (str7.Equals(bmpDetailList[j].mKey))
                                {
                                    info4.setBmpType(bmpDetailList[j].mType);
                                    break;
                                }
                            }
                            continue;
                        }
                        if (str6.Equals("Width"))
                        {
                            info4.mWidth = int.Parse(str7);
                            continue;
                        }
                        if (str6.Equals("X"))
                        {
                            info4.mX = int.Parse(str7);
                            continue;
                        }
                        if (str6.Equals("Y"))
                        {
                            info4.mY = int.Parse(str7);
                            continue;
                        }
                        if (str6.Equals("NeedScale"))
                        {
                            info4.m_NeedScale = str7.ToLower().Equals("true");
                        }
                    }
                    item.mBmpDrawList.Add(info4);
                }
                this.mSkinTypeList.Add(item);
                Debug.WriteLine("*************************************************");
            }
            return null;
        }

        private void Sort(ArrayList drawList, int left, int right)
        {
            if (left < right)
            {
                int key = ((FieldInfo) drawList[(left + right) / 2]).mLayer;
                int i = left - 1;
                int j = right + 1;
                while (true)
                {
                    while ((((FieldInfo) drawList[++i]).mLayer < key) && (i < right))
                    {
                    }
                    while ((((FieldInfo) drawList[--j]).mLayer > key) && (j > 0))
                    {
                    }
                    if (i >= j)
                    {
                        break;
                    }
                    Swap(drawList, i, j);
                }
                Sort(drawList, left, i - 1);
                Sort(drawList, j + 1, right);
            }
        }

        private static void Swap(ArrayList drawList, int i, int j)
        {
            int num = ((FieldInfo) drawList[i]).mLayer;
            ((FieldInfo) drawList[i]).mLayer = ((FieldInfo) drawList[j]).mLayer;
            ((FieldInfo) drawList[j]).mLayer = num;
        }

        /// <summary>
        /// Writes the header and the selected resolutions and styles to verify.xml in the temp
        /// folder, which GetSkinInfoFromDirectory then reads in place of the layout header.
        /// </summary>
        public void SaveInfoToVerify()
        {
            XmlDocument document = new XmlDocument();
            XmlDeclaration newChild = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(newChild);
            XmlElement element = document.CreateElement("", "SkinInformation", "");
            element.SetAttribute("Name",  this.mSkinName);
            element.SetAttribute("Author", this.mAuthorName);
            element.SetAttribute("Description", this.mDesp);
            element.SetAttribute("SkinVersion", "1.00");
            element.SetAttribute("SkinEngineVersion", engineVersion);
            XmlElement element2 = document.CreateElement("", KTagResolutions, "");
            int count = Gl.mSelectScreenTypsItems.Count;
            element2.SetAttribute("count", count.ToString());
            string str = "";
            // Styles are joined with commas and the trailing comma is cut below. With no styles
            // selected, the style attribute is left out.
            for (int i = 0; i < Gl.mSelectStyleItems.Count; i++)
            {
                str = str + Gl.mSelectStyleItems[i].getWidgetDesp() + ",";
            }
            if (!str.Equals(""))
            {
                element2.SetAttribute("style",  str.Substring(0, str.Length - 1));
            }
            for (int j = 0; j < count; j++)
            {
                XmlElement element3 = document.CreateElement("", "Single", "");
                element3.SetAttribute("Resolution", Gl.mSelectScreenTypsItems[j].getText());
                element2.AppendChild(element3);
            }
            element.AppendChild(element2);
            document.AppendChild(element);
            document.Save(FileUtil.getTempDir() + "verify.xml");
        }

        public void SaveXml(string filename)
        {
            XmlDocument document = new XmlDocument();
            XmlDeclaration newChild = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(newChild);
            XmlElement element = document.CreateElement("", "SkinInformation", "");
            element.SetAttribute("Name", this.mSkinName);
            element.SetAttribute("Author", this.mAuthorName);
            element.SetAttribute("Description", this.mDesp);
            element.SetAttribute("SkinVersion", "1.00");
            element.SetAttribute("SkinEngineVersion", engineVersion);
            element.SetAttribute("Mac", this.mMacAddr);
            element.SetAttribute("Typeface", this.mTypeface);
            foreach (SkinInfo info in this.mSkinTypeList)
            {
                // flag stays true when this skin's resolution is not selected, and flag2 when its
                // widget style is not selected.
                bool flag = true;
                bool flag2 = true;
                foreach (Gl.ScreenTypeItem item in Gl.mSelectScreenTypsItems)
                {
                    if (item.getScreenType() == info.mScreenType)
                    {
                        flag = false;
                        break;
                    }
                }
                foreach (Gl.WidgetStyleItem item2 in Gl.mSelectStyleItems)
                {
                    if (item2.getWidgetStyle() == info.mWidgetStyle)
                    {
                        flag2 = false;
                        break;
                    }
                }
                // A skin whose style is unselected has its background file deleted and is not
                // written.
                if (flag2)
                {
                    FileUtil.deleteBgFile(info.mWidgetStyle);
                    continue;
                }
                // A skin whose style is selected but whose resolution is not is left out of the
                // file without deleting anything.
                if (!flag)
                {
                    XmlElement element2 = document.CreateElement("SingleScreenSetting");
                    element2.SetAttribute("useOrgNumberIcon", info.mUseOrgNumberIcon.ToString());
                    element2.SetAttribute("useOrgBackground", info.mUseOrgBackground.ToString());
                    element2.SetAttribute("useOrgWeahterIcon", info.mUseOrgWeatherIcon.ToString());
                    element2.SetAttribute("UseColorMask", info.m_UseColorMask.ToString());
                    // Written as lowercase hex with no leading zeros, for example 0x00FF00 becomes
                    // "ff00". Convert.ToInt32(..., 16) reads this back to the same value.
                    element2.SetAttribute("DefaultMaskColor", Convert.ToString(info.m_DefaultMaskColor, 16));
                    element2.SetAttribute("DefaultMaskAlpha", Convert.ToString(info.m_DefaultMaskAlpha));
                    element2.SetAttribute("WidgetType", Gl.getWidgetStyleStr(info.mWidgetStyle));
                    element2.SetAttribute("Orientation", "vertical");
                    element2.SetAttribute("Resolution", Gl.getScreenTypeStr(info.mScreenType));
                    WidgetDetail deskTopDetail = WidgetInfo.getDeskTopDetail(info.mScreenType, info.mWidgetStyle);
                    // Written as width*height of the widget in pixels for this resolution and
                    // style. The reader ignores it.
                    element2.SetAttribute("CanvasSize", deskTopDetail.mWidgetRealSizePx.Width + "*" + deskTopDetail.mWidgetRealSizePx.Height);
                    foreach (TextInfo info2 in info.mTextDrawList)
                    {
                        XmlElement element3 = document.CreateElement("DrawText");
                        element3.SetAttribute("TextKey", info2.mUserSettingText);
                        element3.SetAttribute("X", info2.mX.ToString());
                        element3.SetAttribute("Y", info2.mY.ToString());
                        element3.SetAttribute("Size", info2.mSize.ToString());
                        // Font is always written empty, so m_FoneName does not survive a save and
                        // reload.
                        element3.SetAttribute("Font", "");
                        element3.SetAttribute("Color", Convert.ToString(info2.mColor, 16));
                        element3.SetAttribute("Direction", info2.m_DirecitonType.ToString());
                        if (info2.m_Align == SkinInfo.AlignType.AT_LEFT)
                        {
                            element3.SetAttribute("Align",  "left");
                        }
                        else if (info2.m_Align == SkinInfo.AlignType.AT_MID)
                        {
                            element3.SetAttribute("Align", "center");
                        }
                        else
                        {
                            element3.SetAttribute("Align","right");
                        }
                        bool boldB = ((info2.mFontStyle & FontStyle.Bold) == FontStyle.Bold);
                        element3.SetAttribute("Bold", boldB.ToString());
                        

                        bool iboldB = ((info2.mFontStyle & FontStyle.Italic) == FontStyle.Italic);                        
                        element3.SetAttribute("Italic", iboldB.ToString());

                        bool uboldB = ((info2.mFontStyle & FontStyle.Underline) == FontStyle.Underline);                        
                        element3.SetAttribute("Underline", uboldB.ToString());
                        element3.SetAttribute("UseShadow", info2.m_UseShadow.ToString());
                        element3.SetAttribute("ShadowSize", info2.mShadowSize.ToString());
                        element3.SetAttribute("ShadowColor", Convert.ToString(info2.mShadowColor, 16));
                        element3.SetAttribute("ShadowBlurSize", info2.m_ShadowBlurSize.ToString());
                        element3.SetAttribute("ShadowOffsetX", info2.m_ShadowOffsetX.ToString());
                        element3.SetAttribute("ShadowOffsetY", info2.m_ShadowOffsetY.ToString());
                        element3.SetAttribute("Type", info2.m_ContentType.ToString());
                        element2.AppendChild(element3);
                    }
                    foreach (BmpInfo info3 in info.mBmpDrawList)
                    {
                        XmlElement element4 = document.CreateElement("DrawPicture");
                        element4.SetAttribute("FileName", info3.mCusTomBmpName);
                        element4.SetAttribute("Type", info3.getBmpKey());
                        element4.SetAttribute("X", info3.mX.ToString());
                        element4.SetAttribute("Y", info3.mY.ToString());
                        element4.SetAttribute("Width", info3.mWidth.ToString());
                        element4.SetAttribute("Height", info3.mHeight.ToString());
                        element4.SetAttribute("NeedScale", info3.m_NeedScale.ToString());
                        element2.AppendChild(element4);
                    }
                    element.AppendChild(element2);
                    continue;
                }
            }
            document.AppendChild(element);
            // The old file is removed before saving.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            document.Save(filename);
            // Outside developer mode, the plain XML is saved first, then encrypted into a temp
            // file that replaces it. The steps must run in this order, since encryption reads the
            // plain file at filename.
            if (!FormMain.developerMode)
            {
                string inFile = FileUtil.getTempDir() + "setting.xml";
                DesUtil.EncryptFile(filename, inFile);
                File.Delete(filename);
                FileUtil.copyFile(inFile, filename);
                File.Delete(inFile);
            }
        }
        /// <summary>
        /// Builds a layout for destScreenType from the one at previewScreenType, scaled by the
        /// widget width ratio. If no source layout exists, an empty SkinInfo for destScreenType is
        /// returned. Returns null only when there is no preview resolution.
        /// </summary>
        public SkinInfo generateNewSkinAccordingToScreenType(TScreenType previewScreenType, TScreenType destScreenType, TWidgetStyle widgetStyle)
        {
            if (previewScreenType == TScreenType.EScreenTypeNone)
            {
                return null;
            }
            SkinInfo skin = GetSkin(previewScreenType, widgetStyle);
            SkinInfo info2 = null;
            if (skin == null)
            {
                info2 = new SkinInfo();
            }
            else
            {
                info2 = new SkinInfo(skin, destScreenType);
            }
            info2.mWidgetStyle = widgetStyle;
            info2.mScreenType = destScreenType;
            info2.DoScale(this.GetScaleValue(widgetStyle, previewScreenType, destScreenType));
            return info2;
        }

        /// <summary>
        /// The scale is the ratio of widget widths only, and the same factor is used for Y and text
        /// size. For example, a source width of 320 px and a destination width of 480 px give 1.5.
        /// </summary>
        private double GetScaleValue(TWidgetStyle style, TScreenType srcType, TScreenType desType)
        {
            if (srcType == desType)
            {
                return 1.0;
            }
            WidgetDetail deskTopDetail = WidgetInfo.getDeskTopDetail(srcType, style);
            WidgetDetail detail2 = WidgetInfo.getDeskTopDetail(desType, style);
            double d = ((double)detail2.mWidgetRealSizePx.Width) / ((double)deskTopDetail.mWidgetRealSizePx.Width);
            return d;
        }

        /// <summary>
        /// Replaces every 5x2 layout with copies of the 4x2 layout at srcType, one for each
        /// selected resolution. Returns false and changes nothing if that 4x2 layout is missing.
        /// </summary>
        public bool make5x2By4x2(TScreenType srcType)
        {
            SkinInfo skin = this.GetSkin(srcType, TWidgetStyle.EWidgetStyle_4x2);
            if (skin == null)
            {
                return false;
            }
            // Other styles are cloned aside before the list is cleared. They are appended after
            // the new entries, so the new entries come first.
            List<SkinInfo> list = new List<SkinInfo>();
            foreach (SkinInfo info2 in this.mSkinTypeList)
            {
                if (info2.mWidgetStyle != TWidgetStyle.EWidgetStyle_5x2)
                {
                    list.Add(info2.clone());
                }
            }
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                SkinInfo item = new SkinInfo(skin, Gl.mSelectScreenTypsItems[i].getScreenType());
                item.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x2;
                // Widths are looked up for 5x2 at both resolutions, so this is a pure resolution
                // scale. The 4x2 coordinates are not stretched to the wider widget.
                item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin.mScreenType, item.mScreenType));
                this.mSkinTypeList.Add(item);
            }
            foreach (SkinInfo info3 in list)
            {
                this.mSkinTypeList.Add(info3.clone());
            }
            list.Clear();
            list = null;
            FileUtil.generateBg5x2File();
            return true;
        }

        /// <summary>
        /// Same as make5x2By4x2, for the 4x1 to 5x1 pair.
        /// </summary>
        public bool make5x1By4x1(TScreenType srcType)
        {
            SkinInfo skin = this.GetSkin(srcType, TWidgetStyle.EWidgetStyle_4x1);
            if (skin == null)
            {
                return false;
            }
            List<SkinInfo> list = new List<SkinInfo>();
            foreach (SkinInfo info2 in this.mSkinTypeList)
            {
                if (info2.mWidgetStyle != TWidgetStyle.EWidgetStyle_5x1)
                {
                    list.Add(info2.clone());
                }
            }
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                SkinInfo item = new SkinInfo(skin, Gl.mSelectScreenTypsItems[i].getScreenType());
                item.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x1;
                item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin.mScreenType, item.mScreenType));
                this.mSkinTypeList.Add(item);
            }
            foreach (SkinInfo info3 in list)
            {
                this.mSkinTypeList.Add(info3.clone());
            }
            list.Clear();
            list = null;
            FileUtil.generateBg5x1File();
            return true;
        }

        /// <summary>
        /// Rebuilds curStyle at every selected resolution from its layout at srcType, and keeps the
        /// other styles. No background file is generated here.
        /// </summary>
        public bool makeCurrentStyles(TScreenType srcType, TWidgetStyle curStyle)
        {
            SkinInfo skin = this.GetSkin(srcType, curStyle);
            if (skin == null)
            {
                return false;
            }
            List<SkinInfo> list = new List<SkinInfo>();
            foreach (SkinInfo info2 in this.mSkinTypeList)
            {
                if (info2.mWidgetStyle != curStyle)
                {
                    list.Add(info2.clone());
                }
            }
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                SkinInfo item = new SkinInfo(skin, Gl.mSelectScreenTypsItems[i].getScreenType());
                item.mWidgetStyle = curStyle;
                item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin.mScreenType, item.mScreenType));
                this.mSkinTypeList.Add(item);
            }
            foreach (SkinInfo info3 in list)
            {
                this.mSkinTypeList.Add(info3.clone());
            }
            list.Clear();
            list = null;
            return true;
        }

        /// <summary>
        /// Rebuilds all four styles at every selected resolution from their layouts at type. The
        /// sources are fetched before Clear, because GetSkin searches the list being cleared. A
        /// style with no layout at type disappears entirely, as does any unselected resolution.
        /// </summary>
        public void makeAllStyles(TScreenType type)
        {
            SkinInfo skin = this.GetSkin(type, TWidgetStyle.EWidgetStyle_4x1);
            SkinInfo info2 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_4x2);
            SkinInfo info3 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_5x1);
            SkinInfo info4 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_5x2);
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                if (skin != null)
                {
                    SkinInfo item = new SkinInfo(skin, Gl.mSelectScreenTypsItems[i].getScreenType());
                    item.mWidgetStyle = TWidgetStyle.EWidgetStyle_4x1;
                    item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin.mScreenType, item.mScreenType));
                    this.mSkinTypeList.Add(item);
                }
                if (info2 != null)
                {
                    SkinInfo info6 = new SkinInfo(info2, Gl.mSelectScreenTypsItems[i].getScreenType());
                    info6.mWidgetStyle = TWidgetStyle.EWidgetStyle_4x2;
                    info6.DoScale(this.GetScaleValue(info6.mWidgetStyle, info2.mScreenType, info6.mScreenType));
                    this.mSkinTypeList.Add(info6);
                }
                if (info3 != null)
                {
                    SkinInfo info7 = new SkinInfo(info3, Gl.mSelectScreenTypsItems[i].getScreenType());
                    info7.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x1;
                    info7.DoScale(this.GetScaleValue(info7.mWidgetStyle, info3.mScreenType, info7.mScreenType));
                    this.mSkinTypeList.Add(info7);
                }
                if (info4 != null)
                {
                    SkinInfo info8 = new SkinInfo(info4, Gl.mSelectScreenTypsItems[i].getScreenType());
                    info8.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x2;
                    info8.DoScale(this.GetScaleValue(info8.mWidgetStyle, info4.mScreenType, info8.mScreenType));
                    this.mSkinTypeList.Add(info8);
                }
            }
        }
    }
}
