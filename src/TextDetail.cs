/*
 * Holds one catalogue entry: its type, placeholder key, bracketed description and sample value,
 * set together through setInfos.
 */
namespace AndroidSkinTool
{
    public class TextDetail
    {
        public TTextType mType;
        public string mDetailDesp;
        public string mExample;
        public string mKey;

        public TextDetail()
        {
        }

        public void setInfos(TTextType type, string key, string desp, string example)
        {
            this.mType = type;
            this.mKey = key;
            this.mDetailDesp = desp;
            this.mExample = example;
        }

        public string toDetailString()
        {
            // Builds a CRLF-separated block that starts with an empty line, then gives the key,
            // description and example each on its own line.
            return ("\r\n字段键值:" + this.mKey + "\r\n字段描述:" + this.mDetailDesp + "\r\n例子:" + this.mExample + "\r\n");
        }

        /// <summary>
        /// Returns a new entry with the same four values; copy below overwrites an existing entry
        /// instead.
        /// </summary>
        public TextDetail clone()
        {
            TextDetail pDetail = new TextDetail();
            pDetail.setInfos(this.mType, this.mKey, this.mDetailDesp, this.mExample);
            return pDetail;
        }

        public void copy(TextDetail srcDetail)
        {
            this.mType = srcDetail.mType;
            this.mKey = srcDetail.mKey;
            this.mDetailDesp = srcDetail.mDetailDesp;
            this.mExample = srcDetail.mExample;
        }
    }
}
