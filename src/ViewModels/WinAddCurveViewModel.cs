/*
 * Edits the curves of a custom export. InitXAxis builds the axis rows allowed for the file and
 * start mode. Choosing SelectAdvCurve rebuilds YAxisList as one checkbox row per allowed axis,
 * checked where the curve's ListYLine already has that axis. Ticking a row edits that ListYLine in
 * place, and setting XAxis edits XLine; both then raise CurveParam on the curve model so its list
 * item redraws. InitXAxis ends by rebuilding the Y rows, so it may run before or after a curve is
 * chosen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BTSBusinessControls.Models;
using Common;
using Common.Nda;
using Infrastructure.Core;
using WpfCommon;
using static Common.Nda.Curve;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 添加曲线viewmodel: the curves of the export, and the X axis and Y lines of the selected one.
    /// </summary>
    public class WinAddCurveViewModel : NotificationObject
    {
        /// <summary>
        /// Null means no file is open, and InitXAxis then keeps the work-time and label axes.
        /// </summary>
        private readonly IBTSFile _file;
        private readonly WinStartType _startType;
        private ObservableCollection<ExportCustomCurveModel> _curveSetList = new ObservableCollection<ExportCustomCurveModel>();
        private ExportCustomCurveModel _selectAdvCurve;
        /// <summary>
        /// A plain List: changes reach the view only when InitXAxis assigns a new list through the
        /// setter.
        /// </summary>
        private List<ExportCustomAxisTypeModel> _xAxisList = new List<ExportCustomAxisTypeModel>();
        private ObservableCollection<ExportCustomAxisTypeModel> _yAxisList = new ObservableCollection<ExportCustomAxisTypeModel>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="file">the opened data file, or null: then every axis is offered</param>
        /// <param name="startType">in DataFilterView the aux axes AuxVoltMax to AuxEnvTemp are not offered</param>
        public WinAddCurveViewModel(IBTSFile file, WinStartType startType)
        {
            _file = file;
            _startType = startType;
        }

        public ObservableCollection<ExportCustomCurveModel> CurveSetList
        {
            get { return _curveSetList; }
            set
            {
                // Equals on these collections compares references, so only a different instance
                // notifies.
                if (Equals(_curveSetList, value))
                {
                    return;
                }
                _curveSetList = value;
                OnPropertyChanged(() => CurveSetList);
            }
        }

        /// <summary>
        /// 正在编辑的曲线
        /// </summary>
        public ExportCustomCurveModel SelectAdvCurve
        {
            get { return _selectAdvCurve; }
            set
            {
                if (Equals(_selectAdvCurve, value))
                {
                    return;
                }
                _selectAdvCurve = value;
                OnPropertyChanged(() => SelectAdvCurve);
                // XAxis has no field of its own and reads the selected curve, so it is announced
                // again whenever the selection changes.
                OnPropertyChanged(() => XAxis);
                // Rebuilds the Y rows so their checks reflect the new curve; selecting null leaves
                // an empty list.
                LoadYAxis();
            }
        }

        /// <summary>
        /// 可选的坐标轴
        /// </summary>
        public List<ExportCustomAxisTypeModel> XAxisList
        {
            get { return _xAxisList; }
            set
            {
                if (Equals(_xAxisList, value))
                {
                    return;
                }
                _xAxisList = value;
                OnPropertyChanged(() => XAxisList);
            }
        }

        /// <summary>
        /// 选中曲线的 Y 轴, one row per axis, checked where the curve has it
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> YAxisList
        {
            get { return _yAxisList; }
            set
            {
                if (Equals(_yAxisList, value))
                {
                    return;
                }
                _yAxisList = value;
                OnPropertyChanged(() => YAxisList);
            }
        }

        /// <summary>
        /// 选中曲线的 X 轴
        /// </summary>
        public AxisType XAxis
        {
            // With nothing selected this reads as default(AxisType), the enum's zero value.
            get { return SelectAdvCurve?.CurveParam.XLine ?? default(AxisType); }
            set
            {
                // Ignored when there is no selection, and when the value is unchanged, so no
                // redundant redraw is triggered.
                if (SelectAdvCurve == null || SelectAdvCurve.CurveParam.XLine == value)
                {
                    return;
                }
                SelectAdvCurve.CurveParam.XLine = value;
                OnPropertyChanged(() => XAxis);
                // CurveParam is changed in place, so the curve model's notification is raised by
                // hand for the list item to refresh its text.
                SelectAdvCurve.RaisePropertyChanged(nameof(ExportCustomCurveModel.CurveParam));
            }
        }

        /// <summary>
        /// 初始化坐标轴: the record and cycle columns, less work time and labels where the file has
        /// none, and less the aux axes AuxVoltMax to AuxEnvTemp in DataFilterView.
        /// </summary>
        public void InitXAxis()
        {
            // Without a file both checks pass; with a file, the work-time and label axes appear
            // only if the file records those aux types.
            bool hasWorkTime = _file == null || _file.HasCustomAuxType(Unit.type.DAUX_WORKTIME);
            bool hasLabel = _file == null || _file.HasCustomAuxType(Unit.type.DAUX_LABEL);
            // Union drops axes present in both lists and keeps first-seen order. Example: a file
            // without DAUX_LABEL opened in DataView gives every detail and cycle axis except
            // Label1 and Label2. In DataFilterView, the range test compares enum values, removing
            // every axis whose value lies from AuxVoltMax to AuxEnvTemp inclusive.
            XAxisList = AllDetailAxis.Union(AllCustomCycleAxis)
                .Where(t => t != AxisType.Workinghours_H || hasWorkTime)
                .Where(t => (t != AxisType.Label1 && t != AxisType.Label2) || hasLabel)
                .Where(t => !(_startType == WinStartType.DataFilterView && t >= AxisType.AuxVoltMax && t <= AxisType.AuxEnvTemp))
                .Select(t => new ExportCustomAxisTypeModel() { AxisType = t, Name = Text(t) })
                .ToList();
            // The Y rows are copied from XAxisList, so they are rebuilt whenever the axis list is
            // replaced.
            LoadYAxis();
        }

        private void LoadYAxis()
        {
            var list = new ObservableCollection<ExportCustomAxisTypeModel>();
            if (SelectAdvCurve != null)
            {
                foreach (var t in XAxisList)
                {
                    var model = new ExportCustomAxisTypeModel()
                    {
                        AxisType = t.AxisType,
                        Name = t.Name,
                        IsChecked = SelectAdvCurve.CurveParam.ListYLine.Contains(t.AxisType)
                    };
                    // Subscribed only after IsChecked is set in the initializer, so building a row
                    // never writes back to ListYLine.
                    model.PropertyChanged += YAxisChanged;
                    list.Add(model);
                }
            }
            // A fresh collection replaces the old one, so the view rebinds instead of receiving
            // item events.
            YAxisList = list;
        }

        /// <summary>
        /// Every property change of a row lands here, including Custom; the state checks below then
        /// leave ListYLine unchanged.
        /// </summary>
        private void YAxisChanged(object sender, PropertyChangedEventArgs e)
        {
            var model = (ExportCustomAxisTypeModel)sender;
            List<AxisType> yLines = SelectAdvCurve.CurveParam.ListYLine;
            // The Contains test keeps an axis from being listed twice. Example: with ListYLine
            // [A], ticking B gives [A, B], and then unticking A gives [B].
            if (model.IsChecked && !yLines.Contains(model.AxisType))
            {
                yLines.Add(model.AxisType);
            }
            else if (!model.IsChecked)
            {
                // List.Remove deletes the first match and does nothing when the axis is absent.
                yLines.Remove(model.AxisType);
            }
            // Raised after every row change so the curve's list item rewrites its Y text.
            SelectAdvCurve.RaisePropertyChanged(nameof(ExportCustomCurveModel.CurveParam));
        }
    }
}
