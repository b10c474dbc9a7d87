/*
 * One row of the buzzer level table, pairing a numeric BeepLevel with the path of its audio file.
 * Each setter notifies bindings only when the value actually changes.
 */
using Infrastructure.Core;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 蜂鸣器报警等级行
    /// </summary>
    public class DataGridBeepLevelModel : NotificationObject
    {
        private int _beepLevel;
        private string _beepFile;

        public int BeepLevel
        {
            get { return _beepLevel; }
            set
            {
                if (_beepLevel == value)
                {
                    return;
                }
                _beepLevel = value;
                OnPropertyChanged(() => BeepLevel);
            }
        }

        /// <summary>
        /// 报警音频文件
        /// </summary>
        public string BeepFile
        {
            get { return _beepFile; }
            set
            {
                // Strings compare by value, so assigning an equal path held in a different string
                // instance raises nothing.
                if (_beepFile == value)
                {
                    return;
                }
                _beepFile = value;
                OnPropertyChanged(() => BeepFile);
            }
        }
    }
}
