/*
 * One exported sheet in the custom export settings. Name is a fixed label, Value holds the
 * editable sheet name and IsChecked says whether the sheet is written; the two editable properties
 * notify bindings only on a real change.
 */
using Infrastructure.Core;

namespace BTSBusinessControls.Models
{
    /// <summary>
    /// 导出表: its name, sheet name and whether it is exported
    /// </summary>
    public class ExportCustomExcelSetModel : NotificationObject
    {
        private string _value;
        private bool _isChecked;

        public string Name { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                // Strings compare by value, so retyping the same sheet name raises nothing.
                if (_value == value)
                {
                    return;
                }
                _value = value;
                OnPropertyChanged(() => Value);
            }
        }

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
