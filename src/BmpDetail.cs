/*
 * Holds one image slot's type, key, description and file name. BmpAbout fills each catalog entry
 * through setInfos, setType copies these values from that catalog, and copy duplicates another
 * instance.
 */
namespace AndroidSkinTool
{
    /// <summary>
    /// 图片详情
    /// </summary>
    public class BmpDetail
    {
        public BmpDetail()
        {
            // These defaults match the first catalog entry.
            mType = TBmpType.ETypeTimeHourTens;
            mKey = "CT_TIME_HOUR_TENS";
            mDesp = "小时-十位数";
            mFileName = "n0.png";
        }

        public void setType(TBmpType type)
        {
            mType = type;
            // Each read goes to the catalog, which triggers BmpAbout's static initialization on
            // first use.
            mKey = BmpAbout.getBmpDetailByType(type).mKey;
            mDesp = BmpAbout.getBmpDetailByType(type).mDesp;
            mFileName = BmpAbout.getBmpDetailByType(type).mFileName;
        }

        public void setInfos(TBmpType type, string key, string desp, string fileName)
        {
            mType = type;
            mKey = key;
            mDesp = desp;
            mFileName = fileName;
        }

        public void copy(BmpDetail srcDetail)
        {
            mType = srcDetail.mType;
            mKey = srcDetail.mKey;
            mDesp = srcDetail.mDesp;
            mFileName = srcDetail.mFileName;
        }

        //img对应的类型
        public TBmpType mType;
        //img对应的简称
        public string mKey;
        //img对应的描述
        public string mDesp;
        //img对应的文件名称
        public string mFileName;
    }
}
