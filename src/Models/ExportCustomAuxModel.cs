/*
 * One checkable row per auxiliary data type in the custom export. IsChecked notifies bindings only
 * when it changes, while DataType is a plain property that is set when the row is built.
 */
using Common.Nda;
using Infrastructure.Core;

namespace BTSBusinessControls.Models
{
    /// <summary>
    /// 辅助通道类型行
    /// </summary>
    public class ExportCustomAuxModel : NotificationObject
    {
        private bool _isChecked;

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

        public AuxDataType.DataType DataType { get; set; }
    }
}
