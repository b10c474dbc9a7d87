/*
 * Wraps one CurveParam for a list row. The reference is fixed at construction, so edits change the
 * object in place, and callers announce them with RaisePropertyChanged on CurveParam, as
 * WinAddCurveViewModel does.
 */
using Common;
using Infrastructure.Core;

namespace BTSBusinessControls.Models
{
    /// <summary>
    /// 曲线行
    /// </summary>
    public class ExportCustomCurveModel : NotificationObject
    {
        private bool _isSelect;

        public ExportCustomCurveModel(CurveParam curveParam)
        {
            CurveParam = curveParam;
        }

        public CurveParam CurveParam { get; }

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
    }
}
