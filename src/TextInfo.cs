/*
 * Describes one text item of a widget layout (position, size, color, alignment, direction, font
 * style and shadow settings), with a copy constructor used when a layout is duplicated and a
 * DoScale that resizes the item for another resolution.
 */
namespace AndroidSkinTool
{
    using System;
    using System.Drawing;

    public  class TextInfo : FieldInfo
    {
        public TextDetail mDetailInfo = new TextDetail();
        public SkinInfo.AlignType m_Align = SkinInfo.AlignType.AT_LEFT;
        public SkinInfo.TextContentType m_ContentType = SkinInfo.TextContentType.CT_CUSTOM;
        public SkinInfo.DirectionType m_DirecitonType = SkinInfo.DirectionType.Horizontal;
        public int mShadowColor;
        public FontStyle mFontStyle = FontStyle.Regular;
        
        /// <summary>
        /// Multiplies position and font size by inScale, and the int cast truncates toward zero: mX
        /// 45 at 0.5 becomes 22, and mSize 30 at 1.5 becomes 45. Shadow offsets and sizes stay as
        /// they are.
        /// </summary>
        public void DoScale(double inScale)
        {
            this.mX = (int)(this.mX * inScale);
            this.mY = (int)(this.mY*inScale);
            this.mSize = (int)(this.mSize * inScale);
        }
        public int mSize = 30;
        public int mColor = Int32.Parse("FFFFFF", System.Globalization.NumberStyles.AllowHexSpecifier);
        public string m_FoneName = "";
        public bool m_UseShadow = true;
        public int m_ShadowOffsetX = 1;
        public int m_ShadowOffsetY = 1;
        public int mShadowSize = 12;
        public int m_ShadowBlurSize = 2;
        public string mUserSettingText = "";
        public string mRealShowText = "";



        /// <summary>
        /// Places a new item at 30,30 through the inherited position fields.
        /// </summary>
        public TextInfo()
        {
            mX = 30;
            mY = 30;
        }

        /// <summary>
        /// Copies each setting field by field; strings are immutable, so whatever Clone returns
        /// cannot tie the copy to the source.
        /// </summary>
        public TextInfo(TextInfo inInfo)
        {
            mX = inInfo.mX;
            mY = inInfo.mY;
            mSize = inInfo.mSize;
            mColor = inInfo.mColor;
            m_Align = inInfo.m_Align;
            m_DirecitonType = inInfo.m_DirecitonType;
            m_ContentType = inInfo.m_ContentType;
            m_FoneName = (string)inInfo.m_FoneName.Clone();
            m_UseShadow = inInfo.m_UseShadow;
            mShadowColor = inInfo.mShadowColor;
            m_ShadowOffsetX = inInfo.m_ShadowOffsetX;
            m_ShadowOffsetY = inInfo.m_ShadowOffsetY;
            mShadowSize = inInfo.mShadowSize;
            m_ShadowBlurSize = inInfo.m_ShadowBlurSize;
            mUserSettingText = (string)inInfo.mUserSettingText.Clone();
            mRealShowText = (string)inInfo.mRealShowText.Clone();
            mFontStyle = inInfo.mFontStyle;
        }
    }
}
