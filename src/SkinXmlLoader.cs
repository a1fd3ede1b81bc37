/*
 * Reads and writes a skin project as XML and keeps its layouts, one SkinInfo per resolution and
 * widget style, in mSkinTypeList. GetSkinInfoFromDirectory sets the header fields and appends the
 * parsed layouts; SaveXml writes back only layouts whose resolution and style are in the Gl
 * selections, passing the file through DesUtil.EncryptFile outside developer mode. A verify.xml
 * written to the temp directory by SaveInfoToVerify overrides the project header on the next load
 * and is then deleted. The make* methods rebuild the list by copying source layouts to every
 * selected resolution, scaled by widget width.
 */
namespace AndroidSkinTool
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.IO;
	using System.Xml;
	using System.Globalization;
	using Forms;
	using ICSharpCode.SharpZipLib.Zip;

    public class SkinXmlLoader
    {
        /// <summary>
        /// Names the element that holds the selected resolutions; SaveInfoToVerify writes it and
        /// the layout parser skips it.
        /// </summary>
        private const string KTagResolutions = "Resolutions";
        public string mSkinName = "";
        public string mAuthorName = "";
        public string mDesp = "";
        /// <summary>
        /// Written as the Mac root attribute by SaveXml; no load path here sets it.
        /// </summary>
        public string mMacAddr = "";
        /// <summary>
        /// Both save methods write this value as SkinEngineVersion, while mSkinEngineVersion holds
        /// whatever a loaded file declared.
        /// </summary>
        public const string engineVersion = "6.3";
        public float mSkinEngineVersion;
        public string mTypeface = "";
        /// <summary>
        /// Layouts are keyed by the pair of screen type and widget style; GetSkin returns the first
        /// match, so a duplicate pair later in the list is never found by lookup.
        /// </summary>
        public List<SkinInfo> mSkinTypeList;

        public SkinXmlLoader()
        {
            mSkinTypeList = new List<SkinInfo>();
        }

        /// <summary>
        /// Searches the list in order and returns null when no layout has both the screen type and
        /// the style.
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
        /// Sets author, description, name and engine version from the root's attributes, leaving
        /// mTypeface and any other root attribute as they were. Any load or parse failure is
        /// swallowed: fields set before the failing attribute keep their new values, and the rest
        /// keep their old ones.
        /// </summary>
        public void GetSkinInfoFromVerifyFile(string filePath)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as a DTD that the file
            // refers to.
            document.XmlResolver = null;
            try
            {
                document.Load(filePath);
                XmlAttributeCollection attributes = document.DocumentElement.Attributes;
                foreach (XmlAttribute attribute in attributes)
                {
                    Debug.WriteLine("root ab: " + attribute.Name + " = " + attribute.Value);
                    if (attribute.Name.Equals("Author"))
                    {
                        this.mAuthorName = attribute.Value;
                    }
                    else if (attribute.Name.Equals("Description"))
                    {
                        this.mDesp = attribute.Value;
                    }
                    else if (attribute.Name.Equals("Name"))
                    {
                        this.mSkinName = attribute.Value;
                    }
                    else if (attribute.Name.Equals("SkinEngineVersion"))
                    {
                        // The file writes "6.3" with a point whatever the culture.
                        this.mSkinEngineVersion = float.Parse(attribute.Value, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses the XML file at inDirName into this loader: header fields first, then one
        /// SkinInfo per root child, each appended to mSkinTypeList without removing layouts already
        /// there. The method returns null on every path, so the results live only in the loader's
        /// fields. An empty path, or a file that Load cannot read, returns before anything changes.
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
            // A verify.xml left in the temp directory by SaveInfoToVerify takes priority for the
            // header. It is deleted after reading, so it affects only one load. In that case the
            // project's own root attributes, Typeface included, are not read.
            FileInfo info = new FileInfo(FileUtil.getTempDir() + "verify.xml");
            if (info.Exists)
            {
                this.GetSkinInfoFromVerifyFile(info.FullName);
                FileUtil.deleteIfNoNull(info.FullName);
            }
            else
            {
                // Failures here are swallowed as in GetSkinInfoFromVerifyFile. A bad
                // SkinEngineVersion ends the header read early, but the layouts below are still
                // parsed.
                try
                {
                    XmlAttributeCollection attributes = document.DocumentElement.Attributes;
                    foreach (XmlAttribute attribute in attributes)
                    {
                        Debug.WriteLine("root ab: " + attribute.Name + " = " + attribute.Value);
                        if (attribute.Name.Equals("Author"))
                        {
                            this.mAuthorName = attribute.Value;
                        }
                        else if (attribute.Name.Equals("Description"))
                        {
                            this.mDesp = attribute.Value;
                        }
                        else if (attribute.Name.Equals("Name"))
                        {
                            this.mSkinName = attribute.Value;
                        }
                        else if (attribute.Name.Equals("SkinEngineVersion"))
                        {
                            this.mSkinEngineVersion = float.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        }
                        else if (attribute.Name.Equals("Typeface"))
                        {
                            this.mTypeface = attribute.Value;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // This step is outside any try. The root must be named SkinInformation, otherwise
            // SelectSingleNode returns null and this line throws to the caller. Parse errors in
            // the layout attributes below, such as a non-numeric int, also reach the caller.
            XmlNodeList childNodes = document.SelectSingleNode("SkinInformation").ChildNodes;
            Debug.WriteLine("-------------------------------------------------");
            foreach (XmlNode skinNode in childNodes)
            {
                // The Resolutions element from SaveInfoToVerify carries no layout; every other
                // child becomes a SkinInfo, with defaults for any attributes it lacks.
                if (skinNode.Name.Equals(KTagResolutions))
                {
                    continue;
                }
                SkinInfo item = new SkinInfo();
                XmlAttributeCollection skinAttributes = skinNode.Attributes;
                foreach (XmlAttribute attribute in skinAttributes)
                {
                    string name = attribute.Name;
                    string value = attribute.Value;
                    Debug.WriteLine("skin ab: " + name + " = " + value);
                    // Attribute names are compared case-sensitively and must match the spellings
                    // SaveXml writes; unknown names are ignored.
                    if (name.Equals("DefaultMaskAlpha"))
                    {
                        item.m_DefaultMaskAlpha = int.Parse(value);
                        continue;
                    }
                    if (name.Equals("DefaultMaskColor"))
                    {
                        // Hex without a prefix, matching SaveXml's Convert.ToString(value, 16);
                        // for example "ffffff" reads back as 16777215. Eight hex digits are taken
                        // as two's complement, so "ff000000" gives a negative int and still
                        // round-trips.
                        item.m_DefaultMaskColor = Convert.ToInt32(value, 16);
                        continue;
                    }
                    if (name.Equals("Resolution"))
                    {
                        // Gl maps the Resolution and WidgetType strings to enums; together they
                        // form the key that GetSkin searches on.
                        item.mScreenType = Gl.getScreenType(value);
                        continue;
                    }
                    if (name.Equals("UseColorMask"))
                    {
                        // SaveXml writes bool.ToString, that is "True", which is lowercased here
                        // to match; any other value, including "1", reads as false.
                        item.m_UseColorMask = value.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("useOrgNumberIcon"))
                    {
                        item.mUseOrgNumberIcon = value.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("useOrgWeahterIcon"))
                    {
                        item.mUseOrgWeatherIcon = value.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("useOrgBackground"))
                    {
                        item.mUseOrgBackground = value.ToLower().Equals("true");
                        continue;
                    }
                    if (name.Equals("WidgetType"))
                    {
                        item.mWidgetStyle = Gl.getWidgetStyle(value);
                    }
                }
                Debug.WriteLine("-------------------------------------------------");
                // Children named DrawText become text items; every other child, such as SaveXml's
                // DrawPicture, becomes a picture item. Items are appended in document order.
                foreach (XmlNode fieldNode in skinNode.ChildNodes)
                {
                    if (fieldNode.Name.Equals("DrawText"))
                    {
                        TextInfo textInfo = new TextInfo();
                        XmlAttributeCollection textAttributes = fieldNode.Attributes;
                        foreach (XmlAttribute attribute in textAttributes)
                        {
                            string name = attribute.Name;
                            string value = attribute.Value;
                            if (name.Equals("TextKey"))
                            {
                                textInfo.mUserSettingText = value;
                            }
                            else if (name.Equals("Color"))
                            {
                                textInfo.mColor = Convert.ToInt32(value, 16);
                            }
                            else if (name.Equals("Font"))
                            {
                                textInfo.m_FoneName = value;
                            }
                            else if (name.Equals("Direction"))
                            {
                                // Enum.Parse here is case-sensitive and throws on a name that is
                                // not a DirectionType member, such as "horizontal".
                                textInfo.m_DirecitonType = (SkinInfo.DirectionType)Enum.Parse(typeof(SkinInfo.DirectionType), value);
                            }
                            else if (name.Equals("Align"))
                            {
                                // The match is case-sensitive: "left" and "center" map to their
                                // types, and any other present value, "Left" included, becomes
                                // right. Without the attribute, the item keeps its default left
                                // alignment.
                                if ("left".Equals(value))
                                {
                                    textInfo.m_Align = SkinInfo.AlignType.AT_LEFT;
                                }
                                else if ("center".Equals(value))
                                {
                                    textInfo.m_Align = SkinInfo.AlignType.AT_MID;
                                }
                                else
                                {
                                    textInfo.m_Align = SkinInfo.AlignType.AT_RIGHT;
                                }
                            }
                            else if (name.Equals("Bold"))
                            {
                                // Each style flag is OR'd into mFontStyle, which starts as
                                // Regular; "false" leaves the flag off, so Bold and Italic both
                                // true give Bold|Italic.
                                if (value.ToLower().Equals("true"))
                                {
                                    textInfo.mFontStyle |= FontStyle.Bold;
                                }
                            }
                            else if (name.Equals("Italic"))
                            {
                                if (value.ToLower().Equals("true"))
                                {
                                    textInfo.mFontStyle |= FontStyle.Italic;
                                }
                            }
                            else if (name.Equals("Underline"))
                            {
                                if (value.ToLower().Equals("true"))
                                {
                                    textInfo.mFontStyle |= FontStyle.Underline;
                                }
                            }
                            else if (name.Equals("ShadowBlurSize"))
                            {
                                textInfo.m_ShadowBlurSize = int.Parse(value);
                            }
                            else if (name.Equals("ShadowColor"))
                            {
                                textInfo.mShadowColor = Convert.ToInt32(value, 16);
                            }
                            else if (name.Equals("ShadowOffsetX"))
                            {
                                textInfo.m_ShadowOffsetX = int.Parse(value);
                            }
                            else if (name.Equals("ShadowOffsetY"))
                            {
                                textInfo.m_ShadowOffsetY = int.Parse(value);
                            }
                            else if (name.Equals("Size"))
                            {
                                textInfo.mSize = int.Parse(value);
                            }
                            else if (name.Equals("UseShadow"))
                            {
                                textInfo.m_UseShadow = value.ToLower().Equals("true");
                            }
                            else if (name.Equals("X"))
                            {
                                textInfo.mX = int.Parse(value);
                            }
                            else if (name.Equals("Y"))
                            {
                                textInfo.mY = int.Parse(value);
                            }
                            else if (name.Equals("ShadowSize"))
                            {
                                textInfo.mShadowSize = int.Parse(value);
                            }
                            else if (name.Equals("Type"))
                            {
                                // The value is not examined: any Type attribute sets the custom
                                // content type, the enum's only member.
                                textInfo.m_ContentType = SkinInfo.TextContentType.CT_CUSTOM;
                            }
                        }
                        item.mTextDrawList.Add(textInfo);
                        continue;
                    }
                    // Only attributes present below overwrite the values the new BmpInfo starts
                    // with.
                    BmpInfo bmpInfo = new BmpInfo();
                    XmlAttributeCollection bmpAttributes = fieldNode.Attributes;
                    foreach (XmlAttribute attribute in bmpAttributes)
                    {
                        string name = attribute.Name;
                        string value = attribute.Value;
                        if (name.Equals("FileName"))
                        {
                            bmpInfo.mCusTomBmpName = value;
                            continue;
                        }
                        if (name.Equals("Height"))
                        {
                            bmpInfo.mHeight = int.Parse(value);
                            continue;
                        }
                        if (name.Equals("Type"))
                        {
                            // The Type value is compared with each known key in list order, and
                            // the first match sets the picture type; with no match, the picture
                            // keeps the type it started with.
                            List<BmpDetail> bmpDetailList = BmpAbout.getBmpDetailList();
                            for (int j = 0; j < bmpDetailList.Count; j++)
                            {
                                if (value.Equals(bmpDetailList[j].mKey))
                                {
                                    bmpInfo.setBmpType(bmpDetailList[j].mType);
                                    break;
                                }
                            }
                            continue;
                        }
                        if (name.Equals("Width"))
                        {
                            bmpInfo.mWidth = int.Parse(value);
                            continue;
                        }
                        if (name.Equals("X"))
                        {
                            bmpInfo.mX = int.Parse(value);
                            continue;
                        }
                        if (name.Equals("Y"))
                        {
                            bmpInfo.mY = int.Parse(value);
                            continue;
                        }
                        if (name.Equals("NeedScale"))
                        {
                            bmpInfo.m_NeedScale = value.ToLower().Equals("true");
                        }
                    }
                    item.mBmpDrawList.Add(bmpInfo);
                }
                // The layout is added even when an earlier entry has the same screen type and
                // style, in which case GetSkin keeps returning the earlier one.
                this.mSkinTypeList.Add(item);
                Debug.WriteLine("*************************************************");
            }
            return null;
        }

        /// <summary>
        /// Quicksort over entries cast to FieldInfo and ordered by mLayer, using the middle entry's
        /// layer as the pivot and partitioning between left and right inclusive.
        /// </summary>
        private void Sort(ArrayList drawList, int left, int right)
        {
            if (left < right)
            {
                int key = ((FieldInfo) drawList[(left + right) / 2]).mLayer;
                int i = left - 1;
                int j = right + 1;
                while (true)
                {
                    // Both scans stop at a layer equal to the key, so entries equal to the pivot
                    // can end up on either side.
                    while ((((FieldInfo) drawList[++i]).mLayer < key) && (i < right))
                    {
                    }
                    while ((((FieldInfo) drawList[--j]).mLayer > key) && (j > 0))
                    {
                    }
                    // Once the scans meet or cross, partitioning stops and the two sides are
                    // sorted recursively.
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

        /// <summary>
        /// Exchanges the mLayer values of two entries, while the entries themselves keep their
        /// positions in drawList; sorting therefore reorders the layer numbers along the list.
        /// </summary>
        private static void Swap(ArrayList drawList, int i, int j)
        {
            int layer = ((FieldInfo) drawList[i]).mLayer;
            ((FieldInfo) drawList[i]).mLayer = ((FieldInfo) drawList[j]).mLayer;
            ((FieldInfo) drawList[j]).mLayer = layer;
        }

        /// <summary>
        /// Writes the header and the chosen resolutions and styles to verify.xml in the temp
        /// directory, replacing any file there; GetSkinInfoFromDirectory reads it back on the next
        /// load and deletes it. Mac and Typeface are not part of this file.
        /// </summary>
        public void SaveInfoToVerify()
        {
            XmlDocument document = new XmlDocument();
            XmlDeclaration declaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(declaration);
            XmlElement root = document.CreateElement("", "SkinInformation", "");
            root.SetAttribute("Name",  this.mSkinName);
            root.SetAttribute("Author", this.mAuthorName);
            root.SetAttribute("Description", this.mDesp);
            root.SetAttribute("SkinVersion", "1.00");
            root.SetAttribute("SkinEngineVersion", engineVersion);
            XmlElement resolutions = document.CreateElement("", KTagResolutions, "");
            int count = Gl.mSelectScreenTypsItems.Count;
            resolutions.SetAttribute("count", count.ToString());
            // Style descriptions are joined with commas and the trailing comma is cut off, so
            // descriptions A and B give "A,B"; with no style selected, the attribute is omitted.
            string styles = "";
            for (int i = 0; i < Gl.mSelectStyleItems.Count; i++)
            {
                styles = styles + Gl.mSelectStyleItems[i].getWidgetDesp() + ",";
            }
            if (!styles.Equals(""))
            {
                resolutions.SetAttribute("style",  styles.Substring(0, styles.Length - 1));
            }
            // One Single child is written per selected resolution, in selection order, so count
            // equals the number of Single children.
            for (int j = 0; j < count; j++)
            {
                XmlElement single = document.CreateElement("", "Single", "");
                single.SetAttribute("Resolution", Gl.mSelectScreenTypsItems[j].getText());
                resolutions.AppendChild(single);
            }
            root.AppendChild(resolutions);
            document.AppendChild(root);
            document.Save(FileUtil.getTempDir() + "verify.xml");
        }

        /// <summary>
        /// Writes every layout in mSkinTypeList whose style and resolution are both selected in Gl.
        /// The whole document is built before filename is touched.
        /// </summary>
        public void SaveXml(string filename)
        {
            XmlDocument document = new XmlDocument();
            XmlDeclaration declaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(declaration);
            XmlElement root = document.CreateElement("", "SkinInformation", "");
            root.SetAttribute("Name", this.mSkinName);
            root.SetAttribute("Author", this.mAuthorName);
            root.SetAttribute("Description", this.mDesp);
            root.SetAttribute("SkinVersion", "1.00");
            root.SetAttribute("SkinEngineVersion", engineVersion);
            root.SetAttribute("Mac", this.mMacAddr);
            root.SetAttribute("Typeface", this.mTypeface);
            // GetSkinInfoFromDirectory reads back everything written here except Orientation,
            // CanvasSize, SkinVersion and Mac, which it ignores.
            foreach (SkinInfo skin in this.mSkinTypeList)
            {
                bool resolutionUnselected = true;
                bool styleUnselected = true;
                foreach (Gl.ScreenTypeItem screenItem in Gl.mSelectScreenTypsItems)
                {
                    if (screenItem.getScreenType() == skin.mScreenType)
                    {
                        resolutionUnselected = false;
                        break;
                    }
                }
                foreach (Gl.WidgetStyleItem styleItem in Gl.mSelectStyleItems)
                {
                    if (styleItem.getWidgetStyle() == skin.mWidgetStyle)
                    {
                        styleUnselected = false;
                        break;
                    }
                }
                // The style check comes first, so a layout with an unselected style calls
                // FileUtil.deleteBgFile even when its resolution is also unselected. The call runs
                // once per such layout, so a style with layouts at three resolutions triggers
                // three calls.
                if (styleUnselected)
                {
                    FileUtil.deleteBgFile(skin.mWidgetStyle);
                    continue;
                }
                // A layout whose style is selected but whose resolution is not is skipped with no
                // file call.
                if (!resolutionUnselected)
                {
                    XmlElement screenElement = document.CreateElement("SingleScreenSetting");
                    screenElement.SetAttribute("useOrgNumberIcon", skin.mUseOrgNumberIcon.ToString());
                    screenElement.SetAttribute("useOrgBackground", skin.mUseOrgBackground.ToString());
                    screenElement.SetAttribute("useOrgWeahterIcon", skin.mUseOrgWeatherIcon.ToString());
                    screenElement.SetAttribute("UseColorMask", skin.m_UseColorMask.ToString());
                    screenElement.SetAttribute("DefaultMaskColor", Convert.ToString(skin.m_DefaultMaskColor, 16));
                    screenElement.SetAttribute("DefaultMaskAlpha", Convert.ToString(skin.m_DefaultMaskAlpha));
                    screenElement.SetAttribute("WidgetType", Gl.getWidgetStyleStr(skin.mWidgetStyle));
                    // Orientation is always written as vertical, whatever the text directions in
                    // the layout.
                    screenElement.SetAttribute("Orientation", "vertical");
                    screenElement.SetAttribute("Resolution", Gl.getScreenTypeStr(skin.mScreenType));
                    WidgetDetail deskTopDetail = WidgetInfo.getDeskTopDetail(skin.mScreenType, skin.mWidgetStyle);
                    // The widget's pixel size for this resolution and style, written as
                    // width*height, for example "320*100".
                    screenElement.SetAttribute("CanvasSize", deskTopDetail.mWidgetRealSizePx.Width + "*" + deskTopDetail.mWidgetRealSizePx.Height);
                    foreach (TextInfo textInfo in skin.mTextDrawList)
                    {
                        XmlElement textElement = document.CreateElement("DrawText");
                        textElement.SetAttribute("TextKey", textInfo.mUserSettingText);
                        textElement.SetAttribute("X", textInfo.mX.ToString());
                        textElement.SetAttribute("Y", textInfo.mY.ToString());
                        textElement.SetAttribute("Size", textInfo.mSize.ToString());
                        // Font is always written empty, so m_FoneName reads back as an empty
                        // string on the next load.
                        textElement.SetAttribute("Font", "");
                        textElement.SetAttribute("Color", Convert.ToString(textInfo.mColor, 16));
                        textElement.SetAttribute("Direction", textInfo.m_DirecitonType.ToString());
                        if (textInfo.m_Align == SkinInfo.AlignType.AT_LEFT)
                        {
                            textElement.SetAttribute("Align",  "left");
                        }
                        else if (textInfo.m_Align == SkinInfo.AlignType.AT_MID)
                        {
                            textElement.SetAttribute("Align", "center");
                        }
                        else
                        {
                            textElement.SetAttribute("Align","right");
                        }
                        // Each style flag is tested with its own mask, so combined styles write
                        // every attribute independently.
                        bool bold = ((textInfo.mFontStyle & FontStyle.Bold) == FontStyle.Bold);
                        textElement.SetAttribute("Bold", bold.ToString());
                        

                        bool italic = ((textInfo.mFontStyle & FontStyle.Italic) == FontStyle.Italic);                        
                        textElement.SetAttribute("Italic", italic.ToString());

                        bool underline = ((textInfo.mFontStyle & FontStyle.Underline) == FontStyle.Underline);                        
                        textElement.SetAttribute("Underline", underline.ToString());
                        textElement.SetAttribute("UseShadow", textInfo.m_UseShadow.ToString());
                        textElement.SetAttribute("ShadowSize", textInfo.mShadowSize.ToString());
                        textElement.SetAttribute("ShadowColor", Convert.ToString(textInfo.mShadowColor, 16));
                        textElement.SetAttribute("ShadowBlurSize", textInfo.m_ShadowBlurSize.ToString());
                        textElement.SetAttribute("ShadowOffsetX", textInfo.m_ShadowOffsetX.ToString());
                        textElement.SetAttribute("ShadowOffsetY", textInfo.m_ShadowOffsetY.ToString());
                        // Always writes CT_CUSTOM, the only content type; the loader ignores the
                        // value and sets the same type.
                        textElement.SetAttribute("Type", textInfo.m_ContentType.ToString());
                        screenElement.AppendChild(textElement);
                    }
                    foreach (BmpInfo bmpInfo in skin.mBmpDrawList)
                    {
                        XmlElement pictureElement = document.CreateElement("DrawPicture");
                        pictureElement.SetAttribute("FileName", bmpInfo.mCusTomBmpName);
                        pictureElement.SetAttribute("Type", bmpInfo.getBmpKey());
                        pictureElement.SetAttribute("X", bmpInfo.mX.ToString());
                        pictureElement.SetAttribute("Y", bmpInfo.mY.ToString());
                        pictureElement.SetAttribute("Width", bmpInfo.mWidth.ToString());
                        pictureElement.SetAttribute("Height", bmpInfo.mHeight.ToString());
                        pictureElement.SetAttribute("NeedScale", bmpInfo.m_NeedScale.ToString());
                        screenElement.AppendChild(pictureElement);
                    }
                    root.AppendChild(screenElement);
                    continue;
                }
            }
            document.AppendChild(root);
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            document.Save(filename);
            // Outside developer mode, DesUtil.EncryptFile is given the saved file and a temp
            // setting.xml. The temp file is then copied over the deleted original and removed, so
            // filename ends up holding the temp file's contents. Saving must come first, since the
            // saved file is the one handed to EncryptFile.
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
            SkinInfo newSkin = null;
            if (skin == null)
            {
                newSkin = new SkinInfo();
            }
            else
            {
                newSkin = new SkinInfo(skin, destScreenType);
            }
            // The copy constructor already set the screen type. These assignments matter for the
            // empty branch, whose new SkinInfo starts at EWidgetStyleNone and EScreen_480x800.
            newSkin.mWidgetStyle = widgetStyle;
            newSkin.mScreenType = destScreenType;
            // With no source layout the lists are empty and scaling changes nothing; otherwise
            // positions and sizes are scaled from the preview resolution to the destination.
            newSkin.DoScale(this.GetScaleValue(widgetStyle, previewScreenType, destScreenType));
            return newSkin;
        }

        /// <summary>
        /// Returns the ratio of the destination widget width to the source width for the same
        /// style, ignoring heights. For example, widths of 400 and 600 pixels give 1.5, so a text
        /// item at x 40 moves to 60. The cast to double avoids integer division, which would give
        /// 1.
        /// </summary>
        private double GetScaleValue(TWidgetStyle style, TScreenType srcType, TScreenType desType)
        {
            // The same screen type returns 1.0 at once, without looking up widget sizes.
            if (srcType == desType)
            {
                return 1.0;
            }
            WidgetDetail srcDetail = WidgetInfo.getDeskTopDetail(srcType, style);
            WidgetDetail destDetail = WidgetInfo.getDeskTopDetail(desType, style);
            return (double)destDetail.mWidgetRealSizePx.Width / srcDetail.mWidgetRealSizePx.Width;
        }

        /// <summary>
        /// Rebuilds every 5x2 layout from the 4x2 layout at srcType: existing 5x2 entries are
        /// discarded, and one 5x2 copy is made for each selected resolution. Returns false, with
        /// the list untouched, when no 4x2 layout exists at srcType.
        /// </summary>
        public bool make5x2By4x2(TScreenType srcType)
        {
            SkinInfo skin = this.GetSkin(srcType, TWidgetStyle.EWidgetStyle_4x2);
            if (skin == null)
            {
                return false;
            }
            // Layouts of every other style, the 4x2 source included, are cloned before the list is
            // cleared and appended after the new 5x2 entries, so the new layouts come first.
            List<SkinInfo> otherStyles = new List<SkinInfo>();
            foreach (SkinInfo existing in this.mSkinTypeList)
            {
                if (existing.mWidgetStyle != TWidgetStyle.EWidgetStyle_5x2)
                {
                    otherStyles.Add(existing.clone());
                }
            }
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                SkinInfo item = new SkinInfo(skin, Gl.mSelectScreenTypsItems[i].getScreenType());
                item.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x2;
                // The scale uses 5x2 widget widths at the source and target resolutions, not 4x2
                // widths; at srcType itself the ratio is 1, so the 4x2 coordinates are copied
                // unchanged.
                item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin.mScreenType, item.mScreenType));
                this.mSkinTypeList.Add(item);
            }
            foreach (SkinInfo other in otherStyles)
            {
                this.mSkinTypeList.Add(other.clone());
            }
            // This is called only on success, after the list has been rebuilt.
            FileUtil.generateBg5x2File();
            return true;
        }

        /// <summary>
        /// Follows the same steps as make5x2By4x2, with 4x1 as the source and 5x1 as the target:
        /// 5x1 layouts for every selected resolution replace the old ones, other styles are kept,
        /// and false means there is no 4x1 layout at srcType.
        /// </summary>
        public bool make5x1By4x1(TScreenType srcType)
        {
            SkinInfo skin = this.GetSkin(srcType, TWidgetStyle.EWidgetStyle_4x1);
            if (skin == null)
            {
                return false;
            }
            List<SkinInfo> otherStyles = new List<SkinInfo>();
            foreach (SkinInfo existing in this.mSkinTypeList)
            {
                if (existing.mWidgetStyle != TWidgetStyle.EWidgetStyle_5x1)
                {
                    otherStyles.Add(existing.clone());
                }
            }
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                SkinInfo item = new SkinInfo(skin, Gl.mSelectScreenTypsItems[i].getScreenType());
                item.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x1;
                // Scaled by the ratio of 5x1 widget widths between srcType and each target
                // resolution.
                item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin.mScreenType, item.mScreenType));
                this.mSkinTypeList.Add(item);
            }
            foreach (SkinInfo other in otherStyles)
            {
                this.mSkinTypeList.Add(other.clone());
            }
            FileUtil.generateBg5x1File();
            return true;
        }

        /// <summary>
        /// Copies the curStyle layout at srcType to every selected resolution, replacing all
        /// layouts of that style, so the one at srcType survives only as a copy if srcType is
        /// selected. Other styles are kept after the new entries, and unlike the make5x* methods no
        /// background file call follows. Returns false and leaves the list as it is when srcType
        /// has no curStyle layout.
        /// </summary>
        public bool makeCurrentStyles(TScreenType srcType, TWidgetStyle curStyle)
        {
            // This reference keeps the source object usable after the Clear below; the new entries
            // are copies of it.
            SkinInfo skin = this.GetSkin(srcType, curStyle);
            if (skin == null)
            {
                return false;
            }
            List<SkinInfo> otherStyles = new List<SkinInfo>();
            foreach (SkinInfo existing in this.mSkinTypeList)
            {
                if (existing.mWidgetStyle != curStyle)
                {
                    otherStyles.Add(existing.clone());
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
            foreach (SkinInfo other in otherStyles)
            {
                this.mSkinTypeList.Add(other.clone());
            }
            return true;
        }

        /// <summary>
        /// Regenerates every layout from those at the single resolution type: for each selected
        /// resolution, in order, it adds 4x1, 4x2, 5x1 and 5x2 copies of whichever of the four
        /// exist at type. Layouts of any other style, and any of the four missing at type, are
        /// dropped; if none of the four exists, the list ends empty.
        /// </summary>
        public void makeAllStyles(TScreenType type)
        {
            SkinInfo skin4x1 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_4x1);
            SkinInfo skin4x2 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_4x2);
            SkinInfo skin5x1 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_5x1);
            SkinInfo skin5x2 = this.GetSkin(type, TWidgetStyle.EWidgetStyle_5x2);
            // The four sources were looked up before this Clear, so they survive it; every entry
            // of the old list is discarded.
            this.mSkinTypeList.Clear();
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                if (skin4x1 != null)
                {
                    SkinInfo item = new SkinInfo(skin4x1, Gl.mSelectScreenTypsItems[i].getScreenType());
                    item.mWidgetStyle = TWidgetStyle.EWidgetStyle_4x1;
                    // Each copy is scaled from type to its target resolution by that style's
                    // widget width ratio, so the entry for type itself keeps its coordinates.
                    item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin4x1.mScreenType, item.mScreenType));
                    this.mSkinTypeList.Add(item);
                }
                if (skin4x2 != null)
                {
                    SkinInfo item = new SkinInfo(skin4x2, Gl.mSelectScreenTypsItems[i].getScreenType());
                    item.mWidgetStyle = TWidgetStyle.EWidgetStyle_4x2;
                    item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin4x2.mScreenType, item.mScreenType));
                    this.mSkinTypeList.Add(item);
                }
                if (skin5x1 != null)
                {
                    SkinInfo item = new SkinInfo(skin5x1, Gl.mSelectScreenTypsItems[i].getScreenType());
                    item.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x1;
                    item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin5x1.mScreenType, item.mScreenType));
                    this.mSkinTypeList.Add(item);
                }
                if (skin5x2 != null)
                {
                    SkinInfo item = new SkinInfo(skin5x2, Gl.mSelectScreenTypsItems[i].getScreenType());
                    item.mWidgetStyle = TWidgetStyle.EWidgetStyle_5x2;
                    item.DoScale(this.GetScaleValue(item.mWidgetStyle, skin5x2.mScreenType, item.mScreenType));
                    this.mSkinTypeList.Add(item);
                }
            }
        }
    }
}
