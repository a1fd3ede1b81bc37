namespace AndroidSkinTool
{
    /// <summary>
    /// The handset platforms whose skin file lists CommonUtil keeps apart.
    /// </summary>
    public enum AndroidSkinPlatform
    {
        PLATFORM_2ND,
        PLATFORM_3RD,
        PLATFORM_5TH
    }
}
