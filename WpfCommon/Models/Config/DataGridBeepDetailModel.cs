/*
 * One row of the buzzer page's alarm-code grid: a log code with its description and fire level,
 * plus the editable BeepLevel and IsChecked, which notify bindings only on a real change.
 * BeepLevelList is the same instance as the page's level list (the tests assert this), so every
 * row offers the current levels.
 */
using System.Collections.ObjectModel;
using Infrastructure.Core;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 故障码报警行
    /// </summary>
    public class DataGridBeepDetailModel : NotificationObject
    {
        private int _beepLevel;
        private bool _isChecked;

        /// <summary>
        /// 可选的报警等级
        /// </summary>
        public ObservableCollection<DataGridBeepLevelModel> BeepLevelList { get; set; }
        public uint LogCode { get; set; }
        /// <summary>
        /// True for rows taken from the plus code table; in the tests, code 150001 is such a row.
        /// </summary>
        public bool IsPlus { get; set; }
        public bool Is9s { get; set; }
        public string Description { get; set; }
        public int FireLevel { get; set; }

        public int BeepLevel
        {
            get { return _beepLevel; }
            set
            {
                // Returning on an equal value means a grid edit that changes nothing raises no
                // PropertyChanged.
                if (_beepLevel == value)
                {
                    return;
                }
                _beepLevel = value;
                OnPropertyChanged(() => BeepLevel);
            }
        }

        /// <summary>
        /// 是否报警
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }
                _isChecked = value;
                OnPropertyChanged(() => IsChecked);
            }
        }
    }
}
