/*
 * One selectable channel row for the custom export. ChlInfo carries the channel and DisplayText
 * its label, both plain properties, while IsSelect raises PropertyChanged only when it actually
 * changes.
 */
using Common;
using Infrastructure.Core;

namespace BTSBusinessControls.Models
{
    /// <summary>
    /// 通道信息行
    /// </summary>
    public class ExportCustomChlInfoModel : NotificationObject
    {
        private bool _isSelect;

        public bool IsSelect
        {
            get { return _isSelect; }
            set
            {
                if (_isSelect == value)
                {
                    return;
                }
                _isSelect = value;
                OnPropertyChanged(() => IsSelect);
            }
        }

        public CustomReportParam.ChlInfo ChlInfo { get; set; }

        public string DisplayText { get; set; }
    }
}
