/*
 * Names the editor columns that the settings can hide. SystemSet.ListSysHideItem holds the chosen
 * ones.
 */
namespace Common
{
    /// <summary>
    /// 可隐藏的界面项
    /// </summary>
    public class SysHideItem
    {
        public enum HideType
        {
            EditorCurrRangeCol,
            EditorAuxColumns,
            EditorTempColumns,
            EditorAuxOtherColumns,
        }
    }
}
