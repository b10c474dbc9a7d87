/*
 * A checkable row for one data column. AxisType and its display Name are plain properties;
 * IsChecked and the user's Custom title raise PropertyChanged only on a real change.
 * WinAddCurveViewModel builds these rows both for its X axis choices and for its Y checkboxes, and
 * it listens to PropertyChanged on the Y rows.
 */
using Infrastructure.Core;
using static Common.Nda.Curve;

namespace BTSBusinessControls.Models
{
    /// <summary>
    /// 数据列行: whether it is exported, and its custom title
    /// </summary>
    public class ExportCustomAxisTypeModel : NotificationObject
    {
        private bool _isChecked;
        private string _custom;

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

        public AxisType AxisType { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 自定义列名
        /// </summary>
        public string Custom
        {
            get { return _custom; }
            set
            {
                if (_custom == value)
                {
                    return;
                }
                _custom = value;
                OnPropertyChanged(() => Custom);
            }
        }
    }
}
