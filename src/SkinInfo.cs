/*
 * Holds one widget layout for a single screen resolution and widget style: a few display flags, a
 * color mask setting and two lists of text and picture items. The copy constructor rebuilds both
 * lists item by item, so a layout can be re-targeted to another resolution and then scaled with
 * DoScale without touching its source; clone does the same but keeps the resolution.
 */
using System;
using System.Collections.Generic;

namespace AndroidSkinTool
{    
    public class SkinInfo
    {
        public enum AlignType
        {
            AT_LEFT,
            AT_MID,
            AT_RIGHT
        }

        public enum DirectionType
        {
            Horizontal,
            Vertical
        }

        public enum TextContentType
        {
            CT_CUSTOM
        }

        public bool mUseOrgWeatherIcon = false;
        public bool mUseOrgNumberIcon = false;
        public bool mUseOrgBackground = false;
        public TWidgetStyle mWidgetStyle = TWidgetStyle.EWidgetStyleNone;
        public bool m_UseColorMask = false;
        /// <summary>
        /// Parsed from hex, so the value is 16777215 (0x00FFFFFF); SkinXmlLoader writes it and
        /// reads it back in hex.
        /// </summary>
        public int m_DefaultMaskColor = Int32.Parse("FFFFFF", System.Globalization.NumberStyles.AllowHexSpecifier);
        public int m_DefaultMaskAlpha = 125;
        public TScreenType mScreenType = TScreenType.EScreen_480x800;//suit that type
        public List<TextInfo> mTextDrawList;//draw text info
        public List<BmpInfo> mBmpDrawList;//draw pictures.



        public SkinInfo()
        {
            mTextDrawList = new List<TextInfo>();
            mBmpDrawList = new List<BmpInfo>();
        }

        /// <summary>
        /// Every flag and mask setting is copied, but the screen type comes from inType. Each text
        /// and picture item is rebuilt through its own copy constructor, so later scaling or edits
        /// on the copy leave inSrc's items unchanged.
        /// </summary>
        public SkinInfo(SkinInfo inSrc,TScreenType inType)
        {
            mUseOrgWeatherIcon = inSrc.mUseOrgWeatherIcon;
            mUseOrgNumberIcon = inSrc.mUseOrgNumberIcon;
            mUseOrgBackground = inSrc.mUseOrgBackground;
            mWidgetStyle = inSrc.mWidgetStyle;            
            m_UseColorMask = inSrc.m_UseColorMask;
            m_DefaultMaskColor = inSrc.m_DefaultMaskColor;
            m_DefaultMaskAlpha = inSrc.m_DefaultMaskAlpha;
            mScreenType = inType;

            mTextDrawList = new List<TextInfo>();
            mBmpDrawList = new List<BmpInfo>();
            foreach (TextInfo textInfo in inSrc.mTextDrawList)
            {
                TextInfo item = new TextInfo(textInfo);
                this.mTextDrawList.Add(item);
            }
            foreach (BmpInfo bmpInfo in inSrc.mBmpDrawList)
            {
                BmpInfo item = new BmpInfo(bmpInfo);
                this.mBmpDrawList.Add(item);
            }
        }

        public SkinInfo clone()
        {
            return new SkinInfo(this, this.mScreenType);
        }
        
        /// <summary>
        /// Scales every item in place by the same factor; each item applies its own rounding (see
        /// TextInfo.DoScale).
        /// </summary>
        public void DoScale(double inScale)
        {
            foreach (TextInfo text in this.mTextDrawList)
            {
                text.DoScale(inScale);
            }
            foreach (BmpInfo bmp in this.mBmpDrawList)
            {
                bmp.DoScale(inScale);
            }
        }

        public void clearHightLight()
        {
            foreach (BmpInfo bmp in this.mBmpDrawList)
            {
                bmp.setHighLight(false);
            }
            foreach (TextInfo text in this.mTextDrawList)
            {
                text.setHighLight(false);
            }
        }

        /// <summary>
        /// Returns true as soon as any picture item has the background type; an empty picture list
        /// gives false.
        /// </summary>
        public bool hasBackground() {
            foreach (BmpInfo info in mBmpDrawList)
            {
                if (info.getBmpType() == TBmpType.ETypeBackground)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
