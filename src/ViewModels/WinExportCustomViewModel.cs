/*
 * Holds the state of the custom export settings dialog. The constructor takes a clone of the given
 * CustomReportParam, loads the data filter config and calls InitParam. InitParam turns the param's
 * lists and title dictionaries into observable row collections for binding: table names, channel
 * info, curves, and the cycle, step, record and aux column rows. The view edits those rows,
 * reorders the cycle, step and record rows with the up and down commands, and edits curves in a
 * WinAddCurve dialog that works on copies. SaveConfig writes the rows back into ReportParam in
 * their current order. In DataFilterView it also validates and saves the filter settings, and it
 * returns false when a field fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Common.Nda;
using static Common.Nda.Curve;
using System.Linq;
using System.Runtime.CompilerServices;
using Common.Resource;
using WpfControl.Utils;
using BTSDALib;
using System.Collections.ObjectModel;
using Infrastructure.Core;
using BTSBusinessControls.Models;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 自定义数据导出viewmodel
    /// </summary>
    public class WinExportCustomViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region 类内成员变量
        /// <summary>
        /// Optional data file, null when the dialog is opened without one. When it is set, the
        /// constructor takes Is9s from it, InitParam uses it to decide whether the working-hours
        /// column is offered and to list the aux data types, and CurverAddCmd passes it to the
        /// curve dialog. When it is null, InitParam falls back to offering the working-hours column
        /// and to AuxDataType.AllDataType.
        /// </summary>
        private Common.Nda.IBTSFile _file;
        #endregion

        #region 公共属性
        /// <summary>
        /// 开始运行类型
        /// </summary>
        public WpfCommon.WinStartType StartType
        {
            get => startType;
            set
            {
                // Each setter here returns early when the value is unchanged, so no notification
                // is raised and no side effect runs for a no-op assignment.
                if (startType == value) return;
                startType = value;
                // CurverAddCmd passes StartType to WinAddCurveViewModel, so the command is
                // announced as changed and bindings fetch it again.
                OnPropertyChanged(nameof(CurverAddCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 参数
        /// </summary>
        public Common.CustomReportParam ReportParam
        {
            get => reportParam;
            private set
            {
                // The setter is private, so the instance can only be replaced inside this class.
                // The constructor assigns it once, and SaveConfig then edits the object's contents
                // in place.
                if (object.Equals(reportParam, value)) return;
                reportParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Excel全部内容表名
        /// </summary>
        public ObservableCollection<ExportCustomExcelSetModel> ExcelSetList
        {
            get => excelSetList;
            set
            {
                if (object.Equals(excelSetList, value)) return;
                excelSetList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 通道信息表
        /// </summary>
        public ObservableCollection<ExportCustomChlInfoModel> ChlInfoSetList
        {
            get => chlInfoSetList;
            set
            {
                if (object.Equals(chlInfoSetList, value)) return;
                chlInfoSetList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 循环表
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> CycleSetList
        {
            get => cycleSetList;
            set
            {
                if (object.Equals(cycleSetList, value)) return;
                cycleSetList = value;
                // The up and down command getters return a new RelayCommand on each read.
                // Announcing them here makes bound buttons fetch them again after the list is
                // replaced.
                OnPropertyChanged(nameof(CycleSelectUpCmd));
                OnPropertyChanged(nameof(CycleSelectDownCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 选择的循环表参数
        /// </summary>
        public ExportCustomAxisTypeModel SelectCycleSet
        {
            get => selectCycleSet;
            set
            {
                if (object.Equals(selectCycleSet, value)) return;
                selectCycleSet = value;
                // Changing the selection also announces both move commands again, as the list
                // setter above does.
                OnPropertyChanged(nameof(CycleSelectUpCmd));
                OnPropertyChanged(nameof(CycleSelectDownCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步表
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> StepSetList
        {
            get => stepSetList;
            set
            {
                if (object.Equals(stepSetList, value)) return;
                stepSetList = value;
                OnPropertyChanged(nameof(StepSelectUpCmd));
                OnPropertyChanged(nameof(StepSelectDownCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 选择的工步表参数
        /// </summary>
        public ExportCustomAxisTypeModel SelectStepSet
        {
            get => selectStepSet;
            set
            {
                if (object.Equals(selectStepSet, value)) return;
                selectStepSet = value;
                OnPropertyChanged(nameof(StepSelectUpCmd));
                OnPropertyChanged(nameof(StepSelectDownCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 明细表
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> RecordSetList
        {
            get => recordSetList;
            set
            {
                if (object.Equals(recordSetList, value)) return;
                recordSetList = value;
                OnPropertyChanged(nameof(RecordSelectUpCmd));
                OnPropertyChanged(nameof(RecordSelectDownCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 选择的明细表参数
        /// </summary>
        public ExportCustomAxisTypeModel SelectRecordSet
        {
            get => selectRecordSet;
            set
            {
                if (object.Equals(selectRecordSet, value)) return;
                selectRecordSet = value;
                OnPropertyChanged(nameof(RecordSelectUpCmd));
                OnPropertyChanged(nameof(RecordSelectDownCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 曲线表
        /// </summary>
        public ObservableCollection<ExportCustomCurveModel> CurveSetList
        {
            get => curveSetList;
            set
            {
                if (object.Equals(curveSetList, value)) return;
                curveSetList = value;
                OnPropertyChanged(nameof(CurverDeleteCmd));
                OnPropertyChanged(nameof(CurverAddCmd));
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 辅助通道表
        /// </summary>
        public ObservableCollection<ExportCustomAuxModel> AuxSetList
        {
            get => auxSetList;
            set
            {
                if (object.Equals(auxSetList, value)) return;
                auxSetList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 通道信息全选
        /// </summary>
        public bool ChlInfoSelectAll
        {
            get => chlInfoSelectAll;
            set
            {
                if (chlInfoSelectAll == value) return;
                chlInfoSelectAll = value;
                // The cascade runs before this property's own notification, so every row already
                // holds the new state when the checkbox binding updates.
                ChlInfoSelectAllChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 循环表全选
        /// </summary>
        public bool CycleSelectAll
        {
            get => cycleSelectAll;
            set
            {
                if (cycleSelectAll == value) return;
                cycleSelectAll = value;
                CycleSelectAllChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步表全选
        /// </summary>
        public bool StepSelectAll
        {
            get => stepSelectAll;
            set
            {
                if (stepSelectAll == value) return;
                stepSelectAll = value;
                StepSelectAllChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 明细表全选
        /// </summary>
        public bool RecordSelectAll
        {
            get => recordSelectAll;
            set
            {
                if (recordSelectAll == value) return;
                recordSelectAll = value;
                RecordSelectAllChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 辅助通道全选
        /// </summary>
        public bool AuxSelectAll
        {
            get => auxSelectAll;
            set
            {
                if (auxSelectAll == value) return;
                auxSelectAll = value;
                AuxSelectAllChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步数最大值
        /// </summary>
        private int maxStepCount = int.MaxValue;
        /// <summary>
        /// The value defaults to int.MaxValue. The setter only stores the value and notifies, and
        /// nothing else in this class reads it.
        /// </summary>
        public int MaxStepCount
        {
            get => maxStepCount;
            set
            {
                if (maxStepCount == value) return;
                maxStepCount = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步长度最大值
        /// </summary>
        private int maxStepLenght = 10;
        public int MaxStepLenght
        {
            get => maxStepLenght;
            set
            {
                if (maxStepLenght == value) return;
                maxStepLenght = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 循环次数最大值
        /// </summary>
        private uint cycleMax = int.MaxValue;
        /// <summary>
        /// int.MaxValue is widened to uint here, so the default is 2147483647 and not
        /// uint.MaxValue.
        /// </summary>
        public uint CycleMax
        {
            get => cycleMax;
            set
            {
                if (cycleMax == value) return;
                cycleMax = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 循环次数最大长度
        /// </summary>
        private int cycleMaxLength = 10;
        public int CycleMaxLength
        {
            get => cycleMaxLength;
            set
            {
                if (cycleMaxLength == value) return;
                cycleMaxLength = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 是否导出excel
        /// </summary>
        public bool IsCustomExcel
        {
            get => isCustomExcel;
            set
            {
                if (isCustomExcel == value) return;
                isCustomExcel = value;
                // ExcelTabHeader is derived from this flag, so it is announced first. The external
                // IsCustomExcelChangedAction then runs before this property's own notification.
                OnPropertyChanged(nameof(ExcelTabHeader));
                OnIsCustomExcelChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// tab 头
        /// </summary>
        public string ExcelTabHeader => IsCustomExcel ? Resource.excelSett : Resource.csvSet;
        /// <summary>
        /// txt格式
        /// </summary>
        public int TxtType
        {
            get => txtType;
            set
            {
                if (txtType == value) return;
                txtType = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 是否是9s设备
        /// </summary>
        public bool Is9s
        {
            get => is9s;
            set
            {
                if (is9s == value) return;
                is9s = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 数据过滤
        /// </summary>
        public bool IsDataFilter
        {
            get => isDataFilter;
            set
            {
                if (isDataFilter == value) return;
                isDataFilter = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 按照时间来过滤数据
        /// </summary>
        public bool IsFilterByTimeRange
        {
            get => isFilterByTimeRange;
            set
            {
                if (isFilterByTimeRange == value) return;
                isFilterByTimeRange = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 显示第一条数据到第几条数据
        /// </summary>
        public int FilterRecordCount
        {
            get => filterRecordCount;
            set
            {
                if (filterRecordCount == value) return;
                filterRecordCount = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 过滤第一段时间
        /// </summary>
        public string FilterSection1Time
        {
            get => filterSection1Time;
            set
            {
                // string.Equals on two strings compares them ordinally, and two nulls count as
                // equal, so clearing an already null field raises nothing.
                if (string.Equals(filterSection1Time, value)) return;
                filterSection1Time = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 第一段截止电压
        /// </summary>
        public string FilterSection1Volt
        {
            get => filterSection1Volt;
            set
            {
                if (string.Equals(filterSection1Volt, value)) return;
                filterSection1Volt = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 过滤第二段开始时间
        /// </summary>
        public string FilterSection2Time1
        {
            get => filterSection2Time1;
            set
            {
                if (string.Equals(filterSection2Time1, value)) return;
                filterSection2Time1 = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 过滤第二段时间结束时间
        /// </summary>
        public string FilterSection2Time2
        {
            get => filterSection2Time2;
            set
            {
                if (string.Equals(filterSection2Time2, value)) return;
                filterSection2Time2 = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 过滤第三段截止电压
        /// </summary>
        public string FilterSection3Volt
        {
            get => filterSection3Volt;
            set
            {
                if (string.Equals(filterSection3Volt, value)) return;
                filterSection3Volt = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 删除值为0的数据
        /// </summary>
        public bool Del0Record
        {
            get => del0Record;
            set
            {
                if (del0Record == value) return;
                del0Record = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 是否过滤掉异常电压
        /// </summary>
        public bool FilterDelErrVolt
        {
            get => filterDelErrVolt;
            set
            {
                if (filterDelErrVolt == value) return;
                filterDelErrVolt = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 数据过滤配置
        /// </summary>
        private BTSDALib.DataFilterConfig _dataFilterConfig = new BTSDALib.DataFilterConfig();

        /// <summary>
        /// 是否导出Excel变化
        /// </summary>
        public System.Action IsCustomExcelChangedAction;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="customReportParam"></param>
        /// <param name="startType"></param>
        /// <param name="file"></param>
        /// <param name="isExcel">是否是excel</param>
        public WinExportCustomViewModel(Common.CustomReportParam customReportParam, WpfCommon.WinStartType startType = WpfCommon.WinStartType.DataView, Common.Nda.IBTSFile file = null, bool isExcel = true)
        {
            // All later edits go to the object returned by Clone(), and callers read that object
            // back through ReportParam after SaveConfig.
            ReportParam = customReportParam.Clone();
            // The filter config is loaded in every start mode. Only DataFilterView reads it in
            // InitParam and writes it in SaveConfig.
            _dataFilterConfig.Load();
            // StartType must be set before InitParam, because InitParam hides some aux cycle axes
            // and fills the filter fields only when the mode is DataFilterView.
            StartType = startType;
            _file = file;
            // IsCustomExcel decides which collections InitParam builds. The public action field
            // cannot have been assigned yet at this point, so no external handler runs during
            // construction.
            IsCustomExcel = isExcel;
            // Is9s keeps its default false when no file is given, which limits the aux rows
            // InitParam shows to aTemp and aEnv.
            if (_file != null)
            {
                Is9s = _file.Is9s();
            }
            // InitParam runs once, while every select-all field is still false. Its select-all
            // assignments rely on that state (see the channel info list).
            InitParam();
        }
        #endregion

        #region 类内方法
        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParam()
        {
            // HasUnit is forced to true on every load, whatever the caller's param held.
            ReportParam.HasUnit = true;
            // In txt/csv mode the enum value becomes an int for binding. SaveConfig casts it back
            // only in that same mode.
            if (!IsCustomExcel)
            {
                TxtType = (int)ReportParam.CustomTxtType;
            }
            // The table name, channel info and curve collections exist only in Excel mode. They
            // stay null otherwise, and SaveConfig reads them only when IsCustomExcel is true.
            if (IsCustomExcel)
            {
                // 表名列表
                ExcelSetList = new ObservableCollection<ExportCustomExcelSetModel>();
                // Each row is tagged by its localized Name. SaveConfig finds the matching
                // ReportParam fields by comparing Name against the same resource strings, so the
                // eight resource texts must stay distinct.
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.ChlInfo, Value = ReportParam.ChlInfoTableName, IsChecked = ReportParam.HasChlInfo });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.cycleLayer, Value = ReportParam.CycleTableName, IsChecked = ReportParam.HasCycle });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.stepLayer, Value = ReportParam.StepTableName, IsChecked = ReportParam.HasStep });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.recordLayer, Value = ReportParam.RecordTableName, IsChecked = ReportParam.HasRecord });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.curve, Value = ReportParam.CurveTableName, IsChecked = ReportParam.HasCurve });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.auxChl, Value = ReportParam.AuxTableName, IsChecked = ReportParam.HasAux });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.log, Value = ReportParam.LogTableName, IsChecked = ReportParam.HasLog });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Resource.freeData, Value = ReportParam.FreeTableName, IsChecked = ReportParam.HasFree });
                // 通道信息列表
                ChlInfoSetList = new ObservableCollection<ExportCustomChlInfoModel>();
                // One row per entry of AllChlInfo in that order, except the three kinds skipped
                // below. A row is ticked when ListChlInfo already contains that entry.
                foreach (var t in Common.CustomReportParam.AllChlInfo)
                {
                    // These three channel info kinds are never offered. SaveConfig rebuilds
                    // ListChlInfo from the rows alone, so saving drops them from the param even
                    // when they were present.
                    if (t == Common.CustomReportParam.ChlInfo.AuxRollingTime ||
                        t == Common.CustomReportParam.ChlInfo.EquipStatus ||
                        t == Common.CustomReportParam.ChlInfo.Error)
                    {
                        continue;
                    }
                    ChlInfoSetList.Add(new ExportCustomChlInfoModel()
                    {
                        IsSelect = ReportParam.ListChlInfo.Contains(t),
                        ChlInfo = t,
                        DisplayText = Common.CustomReportParam.Text(t)
                    });
                }
                // The field is still false here. If any row is unticked, the setter sees no change
                // and returns, so the cascade cannot untick the rows. If every row is ticked, the
                // cascade re-ticks them with no effect. An empty list also yields true, because
                // All is true on no items.
                ChlInfoSelectAll = ChlInfoSetList.All(item => item.IsSelect);

                // 曲线列表
                CurveSetList = new ObservableCollection<ExportCustomCurveModel>();
                // Each curve row wraps its own Clone() of the stored curve. SaveConfig clones
                // again when writing back, so row edits reach ReportParam only through SaveConfig.
                foreach (var t in ReportParam.ListCurve)
                {
                    CurveSetList.Add(new ExportCustomCurveModel(t.Clone()));
                }
            }
            // 表格列表
            bool existWorkTime = true;
            // existWorkTime stays true without a file, so Workinghours_H is then kept in both the
            // cycle and the step lists.
            if (_file != null)
            {
                existWorkTime = _file.HasCustomAuxType(Common.Unit.type.DAUX_WORKTIME);
                _file.HasCustomAuxType(Common.Unit.type.DAUX_LABEL);
            }
            // The saved ListAllCycleDisplay fixes the row order. Axes from AllCustomCycleAxis that
            // are absent from it are appended after, so a saved custom order survives and newly
            // known axes show up at the end.
            CycleSetList = new ObservableCollection<ExportCustomAxisTypeModel>();
            foreach (var t in ReportParam.ListAllCycleDisplay)
            {
                // When the file lacks the work-time aux type, the working-hours column is dropped
                // from the rows. After a save it is therefore also missing from
                // ListAllCycleDisplay.
                if (t == AxisType.Workinghours_H && !existWorkTime)
                {
                    continue;
                }
                // In DataFilterView, the aux axes AuxVoltMax to AuxEnvTemp are left out of the cycle
                // table. SaveConfig rebuilds ListAllCycleDisplay and ListCycleDisplay from this list,
                // so saving from that view drops those axes from both. A later open in another view
                // appends them at the end, unchecked.
                if (StartType == WpfCommon.WinStartType.DataFilterView && t >= AxisType.AuxVoltMax && t <= AxisType.AuxEnvTemp)
                {
                    continue;
                }
                // A custom title is shown only when the dictionary has one for the axis. Otherwise
                // Custom is empty, and SaveConfig then stores no title for it.
                var title = string.Empty;
                if (ReportParam.DicCycleDisplayTitle.ContainsKey(t))
                {
                    title = ReportParam.DicCycleDisplayTitle[t];
                }
                // Name comes from Curve.Text, brought in by the static using, and gives the
                // default column text shown next to the custom title.
                CycleSetList.Add(new ExportCustomAxisTypeModel()
                { IsChecked = ReportParam.ListCycleDisplay.Contains(t), AxisType = t, Name = Text(t), Custom = title });
            }
            // The same two skip rules apply to the appended axes, so an axis hidden in the first
            // pass is not brought back here.
            foreach (var t in AllCustomCycleAxis)
            {
                if (t == AxisType.Workinghours_H && !existWorkTime)
                {
                    continue;
                }
                if (StartType == WpfCommon.WinStartType.DataFilterView && t >= AxisType.AuxVoltMax && t <= AxisType.AuxEnvTemp)
                {
                    continue;
                }
                // This check keeps rows unique only against the saved list. An axis that
                // AllCustomCycleAxis itself lists twice would produce two rows.
                if (!ReportParam.ListAllCycleDisplay.Contains(t))
                {
                    var title = string.Empty;
                    if (ReportParam.DicCycleDisplayTitle.ContainsKey(t))
                    {
                        title = ReportParam.DicCycleDisplayTitle[t];
                    }
                    CycleSetList.Add(new ExportCustomAxisTypeModel()
                    {
                        IsChecked = ReportParam.ListCycleDisplay.Contains(t),
                        AxisType = t,
                        Name = Text(t),
                        Custom = title
                    });
                }
            }
            // The same still-false rule as for the channel info list applies, so loading never
            // changes any row's tick.
            CycleSelectAll = CycleSetList.All(item => item.IsChecked);

            // The step rows are built the same way as the cycle rows, but without the
            // DataFilterView aux exclusion.
            StepSetList = new ObservableCollection<ExportCustomAxisTypeModel>();
            foreach (var t in ReportParam.ListAllStepDisplay)
            {
                if (t == AxisType.Workinghours_H && !existWorkTime)
                {
                    continue;
                }
                var title = string.Empty;
                if (ReportParam.DicStepDisplayTitle.ContainsKey(t))
                {
                    title = ReportParam.DicStepDisplayTitle[t];
                }
                StepSetList.Add(new ExportCustomAxisTypeModel()
                { IsChecked = ReportParam.ListStepDisplay.Contains(t), AxisType = t, Name = Text(t), Custom = title });
            }
            // Step axes known to the program but absent from the saved layout are appended after
            // it, with ticks taken from ListStepDisplay.
            foreach (var t in AllCustomStepAxis)
            {
                if (t == AxisType.Workinghours_H && !existWorkTime)
                {
                    continue;
                }
                if (!ReportParam.ListAllStepDisplay.Contains(t))
                {
                    var title = string.Empty;
                    if (ReportParam.DicStepDisplayTitle.ContainsKey(t))
                    {
                        title = ReportParam.DicStepDisplayTitle[t];
                    }
                    StepSetList.Add(new ExportCustomAxisTypeModel()
                    {
                        IsChecked = ReportParam.ListStepDisplay.Contains(t),
                        AxisType = t,
                        Name = Text(t),
                        Custom = title
                    });
                }
            }
            // This only sets the step header checkbox to match the rows; since the field is still
            // false, no row changes.
            StepSelectAll = StepSetList.All(item => item.IsChecked);

            // Record (detail) rows follow the saved ListAllDetailDisplay order, then the remaining
            // axes of AllDetailAxis. Label1 and Label2 are skipped in both passes, so saving
            // removes them from the detail lists.
            RecordSetList = new ObservableCollection<ExportCustomAxisTypeModel>();
            foreach (var t in ReportParam.ListAllDetailDisplay)
            {
                // Inside the switch, continue moves on to the next axis of the foreach, while
                // break only leaves the switch after the row is added.
                switch (t)
                {
                    case AxisType.Label1:
                    case AxisType.Label2:
                        continue;
                    default:
                        var title = string.Empty;
                        if (ReportParam.DicDetailDisplayTitle.ContainsKey(t))
                        {
                            title = ReportParam.DicDetailDisplayTitle[t];
                        }
                        RecordSetList.Add(new ExportCustomAxisTypeModel()
                        { IsChecked = ReportParam.ListDetailDisplay.Contains(t), AxisType = t, Name = Text(t), Custom = title });
                        break;
                }
            }
            // This second pass appends axes the saved layout does not list yet.
            foreach (var t in AllDetailAxis)
            {
                switch (t)
                {
                    case AxisType.Label1:
                    case AxisType.Label2:
                        continue;
                }
                if (!ReportParam.ListAllDetailDisplay.Contains(t))
                {
                    var title = string.Empty;
                    if (ReportParam.DicDetailDisplayTitle.ContainsKey(t))
                    {
                        title = ReportParam.DicDetailDisplayTitle[t];
                    }
                    RecordSetList.Add(new ExportCustomAxisTypeModel()
                    {
                        IsChecked = ReportParam.ListDetailDisplay.Contains(t),
                        AxisType = t,
                        Name = Text(t),
                        Custom = title
                    });
                }
            }
            // The record header checkbox is computed the same way as the cycle and step ones, and
            // an empty list counts as all ticked.
            RecordSelectAll = RecordSetList.All(item => item.IsChecked);

            // Aux rows list data types, not columns. Ticks come from ListAuxDataType.
            AuxSetList = new ObservableCollection<ExportCustomAuxModel>();
            List<AuxDataType.DataType> curDataTypes = new List<AuxDataType.DataType>();
            if (_file != null)
            {
                // With a file, the offered types come from the file through
                // GetAllDisplayAuxDataType.
                curDataTypes = AuxDataType.GetAllDisplayAuxDataType(_file, null);
            }
            else
            {
                // 仅用于CustomExport时没有文件对象的情况
                curDataTypes.AddRange(AuxDataType.AllDataType);
                if (Is9s && !curDataTypes.Contains(AuxDataType.DataType.iCir))
                {
                    curDataTypes.Add(AuxDataType.DataType.iCir);
                }
            }
            // The candidate types are filtered again below according to the device kind.
            foreach (var t in curDataTypes)
            {
                // On a 9s device every candidate type gets a row. Otherwise only aTemp and aEnv
                // are offered, if they are among the candidates. Example: without a file and with
                // Is9s false, at most those two rows appear.
                if (Is9s || t == AuxDataType.DataType.aTemp || t == AuxDataType.DataType.aEnv)
                {
                    AuxSetList.Add(new ExportCustomAuxModel()
                    { IsChecked = ReportParam.ListAuxDataType.Contains(t), DataType = t });
                }
            }
            // The aux header checkbox is set from the rows under the same still-false rule.
            AuxSelectAll = AuxSetList.All(item => item.IsChecked);

            // Filter fields are loaded only in DataFilterView. In the other modes they keep their
            // field defaults: null strings and a record count of 200.
            if (this.StartType == WpfCommon.WinStartType.DataFilterView)
            {
                this.IsDataFilter = _dataFilterConfig.IsCustomExportFilter;
                this.FilterDelErrVolt = _dataFilterConfig.FilterDelErrVolt;
                this.Del0Record = _dataFilterConfig.Del0Record;
                this.IsFilterByTimeRange = _dataFilterConfig.IsFilterByTimeRange;
                this.FilterRecordCount = _dataFilterConfig.FilterRecordCount;

                // Stored times are turned into display text by DataFilter.ToDisplayTime.
                // SaveConfig reverses this with DataFilter.ToBaseTime.
                this.FilterSection1Time = DataFilter.ToDisplayTime(_dataFilterConfig.FilterSection1Time);
                // The stored volts are formatted for display against the mV unit index. SaveConfig
                // parses the text back with SystemUnit.ToBaseValue using the same unit index.
                this.FilterSection1Volt = SystemUnit.ToDisplayValueStr(_dataFilterConfig.FilterSection1Volt, Common.Unit.UnitIndex.mV, 0, true);
                this.FilterSection2Time1 = DataFilter.ToDisplayTime(_dataFilterConfig.FilterSection2Time1);
                this.FilterSection2Time2 = DataFilter.ToDisplayTime(_dataFilterConfig.FilterSection2Time2);
                this.FilterSection3Volt = SystemUnit.ToDisplayValueStr(_dataFilterConfig.FilterSection3Volt, Common.Unit.UnitIndex.mV, 0, true);
            }
        }

        #region 全选
        /// <summary>
        /// 通道信息全选
        /// </summary>
        private void ChlInfoSelectAllChanged()
        {
            // The null check matters because ChlInfoSetList is built only in Excel mode, while the
            // header property can still be set in csv mode.
            if (ChlInfoSetList != null)
            {
                foreach (var t in ChlInfoSetList)
                {
                    // Assigning each row lets the row models raise their own notifications, so the
                    // individual checkboxes update. The four methods below follow the same
                    // pattern.
                    t.IsSelect = ChlInfoSelectAll;
                }
            }
        }
        /// <summary>
        /// 循环层全选
        /// </summary>
        private void CycleSelectAllChanged()
        {
            if (CycleSetList != null)
            {
                foreach (var t in CycleSetList)
                {
                    t.IsChecked = CycleSelectAll;
                }
            }
        }
        /// <summary>
        /// 工步层全选
        /// </summary>
        private void StepSelectAllChanged()
        {
            if (StepSetList != null)
            {
                foreach (var t in StepSetList)
                {
                    t.IsChecked = StepSelectAll;
                }
            }
        }
        /// <summary>
        /// 记录层全选
        /// </summary>
        private void RecordSelectAllChanged()
        {
            if (RecordSetList != null)
            {
                foreach (var t in RecordSetList)
                {
                    t.IsChecked = RecordSelectAll;
                }
            }
        }
        /// <summary>
        /// 辅助通道全选
        /// </summary>
        private void AuxSelectAllChanged()
        {
            if (AuxSetList != null)
            {
                foreach (var t in AuxSetList)
                {
                    t.IsChecked = AuxSelectAll;
                }
            }
        }
        #endregion
        /// <summary>
        /// 保存配置
        /// </summary>
        public bool SaveConfig()
        {
            // The int from the view is cast back to Curve.DataType. Any int is accepted by the
            // cast, so the value must come from the bound choices.
            if (!IsCustomExcel)
            {
                ReportParam.CustomTxtType = (Common.Nda.Curve.DataType)TxtType;
            }
            // Everything inside this block is written only in Excel mode, matching the collections
            // InitParam built for that mode.
            if (IsCustomExcel)
            {
                // 表名列表
                foreach (var t in ExcelSetList)
                {
                    // Rows are matched by their localized display name, which ties this chain to
                    // the Name values set in InitParam. A row with any other Name is ignored.
                    if (t.Name == Resource.ChlInfo)
                    {
                        ReportParam.ChlInfoTableName = t.Value;
                        ReportParam.HasChlInfo = t.IsChecked;
                    }
                    else if (t.Name == Resource.cycleLayer)
                    {
                        ReportParam.CycleTableName = t.Value;
                        ReportParam.HasCycle = t.IsChecked;
                    }
                    else if (t.Name == Resource.stepLayer)
                    {
                        ReportParam.StepTableName = t.Value;
                        ReportParam.HasStep = t.IsChecked;
                    }
                    else if (t.Name == Resource.recordLayer)
                    {
                        ReportParam.RecordTableName = t.Value;
                        ReportParam.HasRecord = t.IsChecked;
                    }
                    else if (t.Name == Resource.curve)
                    {
                        ReportParam.CurveTableName = t.Value;
                        ReportParam.HasCurve = t.IsChecked;
                    }
                    else if (t.Name == Resource.auxChl)
                    {
                        ReportParam.AuxTableName = t.Value;
                        ReportParam.HasAux = t.IsChecked;
                    }
                    else if (t.Name == Resource.log)
                    {
                        ReportParam.LogTableName = t.Value;
                        ReportParam.HasLog = t.IsChecked;
                    }
                    else if (t.Name == Resource.freeData)
                    {
                        ReportParam.FreeTableName = t.Value;
                        ReportParam.HasFree = t.IsChecked;
                    }
                }
                // 通道信息列表
                ReportParam.ListChlInfo.Clear();
                // Only ticked rows are kept, in the row order of AllChlInfo.
                foreach (var t in ChlInfoSetList)
                {
                    if (t.IsSelect)
                    {
                        ReportParam.ListChlInfo.Add(t.ChlInfo);
                    }
                }
                // 曲线列表
                ReportParam.ListCurve.Clear();
                // Every curve row is kept, ticked or not. IsSelect on a curve only marks the one
                // that CurverDeleteCmd removes.
                foreach (var t in CurveSetList)
                {
                    ReportParam.ListCurve.Add(t.CurveParam.Clone());
                }
            }
            // 表格列表
            ReportParam.ListCycleDisplay.Clear();
            ReportParam.ListAllCycleDisplay.Clear();
            ReportParam.DicCycleDisplayTitle.Clear();
            // The list of every column and the list of ticked ones are rebuilt together in the
            // current row order, so a reorder made with the up and down commands becomes the saved
            // column order.
            foreach (var t in CycleSetList)
            {
                if (t.IsChecked)
                {
                    ReportParam.ListCycleDisplay.Add(t.AxisType);
                }
                // Every row goes into the full list, ticked or not, which is what lets InitParam
                // restore unticked columns in place on the next load.
                ReportParam.ListAllCycleDisplay.Add(t.AxisType);
                // Whitespace-only titles are dropped and others are trimmed, so a title of "  V  "
                // is saved as "V". A blank title falls back to the default Name on the next load.
                if (!string.IsNullOrWhiteSpace(t.Custom))
                {
                    ReportParam.DicCycleDisplayTitle[t.AxisType] = t.Custom.Trim();
                }
            }
            // The step layout is saved exactly like the cycle one: cleared, then refilled from the
            // rows in order.
            ReportParam.ListStepDisplay.Clear();
            ReportParam.ListAllStepDisplay.Clear();
            ReportParam.DicStepDisplayTitle.Clear();
            foreach (var t in StepSetList)
            {
                if (t.IsChecked)
                {
                    ReportParam.ListStepDisplay.Add(t.AxisType);
                }
                ReportParam.ListAllStepDisplay.Add(t.AxisType);
                if (!string.IsNullOrWhiteSpace(t.Custom))
                {
                    ReportParam.DicStepDisplayTitle[t.AxisType] = t.Custom.Trim();
                }
            }
            // The detail layout is saved the same way. Label1 and Label2 had no rows, so they
            // vanish from all three collections.
            ReportParam.ListDetailDisplay.Clear();
            ReportParam.ListAllDetailDisplay.Clear();
            ReportParam.DicDetailDisplayTitle.Clear();
            foreach (var t in RecordSetList)
            {
                if (t.IsChecked)
                {
                    ReportParam.ListDetailDisplay.Add(t.AxisType);
                }
                ReportParam.ListAllDetailDisplay.Add(t.AxisType);
                if (!string.IsNullOrWhiteSpace(t.Custom))
                {
                    ReportParam.DicDetailDisplayTitle[t.AxisType] = t.Custom.Trim();
                }
            }
            // Unlike the other lists, ListAuxDataType is merged, not rebuilt. Types that had no
            // row stay as they were. Example: on a non-9s device only aTemp and aEnv are added or
            // removed here, and the rest of the list keeps its entries.
            foreach (var t in AuxSetList)
            {
                if (t.IsChecked)
                {
                    // The Contains check stops a type from being added twice when it is ticked on
                    // repeated saves.
                    if (!ReportParam.ListAuxDataType.Contains(t.DataType))
                    {
                        ReportParam.ListAuxDataType.Add(t.DataType);
                    }
                }
                else
                {
                    // List.Remove drops only the first match. Together with the add guard above,
                    // the list holds each type at most once as long as it has no duplicates
                    // already.
                    if (ReportParam.ListAuxDataType.Contains(t.DataType))
                    {
                        ReportParam.ListAuxDataType.Remove(t.DataType);
                    }
                }
            }
            // The filter config is written only in DataFilterView, the one mode where InitParam
            // loaded the fields from it.
            if (this.StartType == WpfCommon.WinStartType.DataFilterView)
            {
                // ReportParam has already been updated above by the time any check below fails. A
                // false return only keeps the filter config from being saved.
                _dataFilterConfig.IsCustomExportFilter = this.IsDataFilter;
                // In time-range mode all five section fields must be filled and valid.
                // Record-count mode ignores them and saves only the count.
                if (this.IsFilterByTimeRange)
                {
                    // All emptiness checks run before any parsing, so IsTimeValid, double.TryParse
                    // and ToBaseTime never receive a blank or null string. The order of the
                    // warnings follows the on-screen field order.
                    if (string.IsNullOrWhiteSpace(FilterSection1Time))
                    {
                        MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.empty, Resource.section1 + " " + Resource.time), Common.Resource.Resource.tip);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(FilterSection1Volt))
                    {
                        MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.empty, Resource.section1 + " " + Resource.volt), Common.Resource.Resource.tip);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(FilterSection2Time1))
                    {
                        MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.empty, Resource.section2 + " " + Resource.time), Common.Resource.Resource.tip);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(FilterSection2Time2))
                    {
                        MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.empty, Resource.section2 + " " + Resource.time), Common.Resource.Resource.tip);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(FilterSection3Volt))
                    {
                        MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.empty, Resource.section3 + " " + Resource.volt), Common.Resource.Resource.tip);
                        return false;
                    }
                    // Only the three time fields go through IsTimeValid. The two volt fields are
                    // checked as numbers below.
                    if (!DataFilter.IsTimeValid(FilterSection1Time))
                    {
                        MessageBoxEx.ShowWarning(Resource.section1 + " " + Resource.pleaseImputValidTime, Common.Resource.Resource.tip);
                        return false;
                    }
                    if (!DataFilter.IsTimeValid(FilterSection2Time1))
                    {
                        MessageBoxEx.ShowWarning(Resource.section2 + " " + Resource.pleaseImputValidTime, Common.Resource.Resource.tip);
                        return false;
                    }
                    if (!DataFilter.IsTimeValid(FilterSection2Time2))
                    {
                        MessageBoxEx.ShowWarning(Resource.section2 + " " + Resource.pleaseImputValidTime, Common.Resource.Resource.tip);
                        return false;
                    }
                    // Both cut-off voltages must be strictly positive. A value of 0 or a negative
                    // number, or text that is no number, is rejected. The text is parsed with the
                    // current culture.
                    if (!double.TryParse(FilterSection1Volt, out double section1Volt) || section1Volt <= 0)
                    {
                        MessageBoxEx.ShowWarning(Resource.section1 + " " + Resource.pleaseImputValidNumber, Common.Resource.Resource.tip);
                        return false;
                    }
                    if (!double.TryParse(FilterSection3Volt, out double section3Volt) || section3Volt <= 0)
                    {
                        MessageBoxEx.ShowWarning(Resource.section3 + " " + Resource.pleaseImputValidNumber, Common.Resource.Resource.tip);
                        return false;
                    }
                    // Config values change only after every check has passed, so a failed save
                    // leaves the time-range fields in the config object untouched.
                    _dataFilterConfig.IsFilterByTimeRange = true;
                    _dataFilterConfig.FilterSection1Time = DataFilter.ToBaseTime(this.FilterSection1Time);
                    _dataFilterConfig.FilterSection1Volt = SystemUnit.ToBaseValue(FilterSection1Volt, Common.Unit.UnitIndex.mV);
                    _dataFilterConfig.FilterSection2Time1 = DataFilter.ToBaseTime(this.FilterSection2Time1);
                    _dataFilterConfig.FilterSection2Time2 = DataFilter.ToBaseTime(this.FilterSection2Time2);
                    _dataFilterConfig.FilterSection3Volt = SystemUnit.ToBaseValue(this.FilterSection3Volt, Common.Unit.UnitIndex.mV);
                }
                else
                {
                    // The section times and volts are not written in this branch, so whatever the
                    // config held before stays and comes back the next time time-range mode is
                    // shown.
                    _dataFilterConfig.IsFilterByTimeRange = false;
                    _dataFilterConfig.FilterRecordCount = this.FilterRecordCount;
                }
                // These two options are written in either mode.
                _dataFilterConfig.Del0Record = this.Del0Record;
                _dataFilterConfig.FilterDelErrVolt = this.FilterDelErrVolt;
                // Save runs only after all validation passed. Any earlier return false skips it,
                // though IsCustomExportFilter has already been changed on the in-memory config.
                _dataFilterConfig.Save();
            }
            // true is also returned outside DataFilterView, where no field is validated.
            return true;
        }

        /// <summary>
        /// 是否导出Excel变化
        /// </summary>
        private void OnIsCustomExcelChanged()
        {
            // The invoke is null-conditional because a caller may never assign the action.
            IsCustomExcelChangedAction?.Invoke();
        }

        #endregion
        #region Command
        /// <summary>
        /// 修改表格参数往上移动命令
        /// </summary>
        public ICommand CycleSelectUpCmd
        {
            get
            {
                // A new command object is created on every read of the property. The lambda reads
                // SelectCycleSet and CycleSetList when it runs, not when it was created.
                return new RelayCommand(() =>
                {
                    // Without a selection, nothing moves.
                    if (SelectCycleSet == null) return;
                    int index = CycleSetList.IndexOf(SelectCycleSet);
                    // A result of 0 means the item is already first, and -1 means the selection is
                    // no longer in the list. Either way, nothing moves.
                    if (index <= 0) return;
                    // The item is kept in cur before Remove, so the Insert does not depend on
                    // SelectCycleSet still being set while the item is out of the list.
                    var cur = SelectCycleSet;
                    CycleSetList.Remove(SelectCycleSet);
                    CycleSetList.Insert(index - 1, cur);
                    // The moved item is selected again so that repeated clicks keep moving it.
                    // Example: with [A, B, C] and C selected at index 2, removing it gives [A, B],
                    // inserting at 1 gives [A, C, B], and index 1 is C again.
                    SelectCycleSet = CycleSetList[index - 1];
                });
            }
        }
        /// <summary>
        /// 修改表格参数往下移动命令
        /// </summary>
        public ICommand CycleSelectDownCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (SelectCycleSet == null) return;
                    int index = CycleSetList.IndexOf(SelectCycleSet);
                    // The last item cannot move down. Example: with [A, B, C] and B at index 1,
                    // which is below Count - 1 = 2, the move gives [A, C, B] with B selected at
                    // index 2.
                    if (index >= CycleSetList.Count - 1) return;
                    var cur = SelectCycleSet;
                    CycleSetList.Remove(SelectCycleSet);
                    CycleSetList.Insert(index + 1, cur);
                    SelectCycleSet = CycleSetList[index + 1];
                });
            }
        }
        /// <summary>
        /// 修改工步表格参数往上移动命令
        /// </summary>
        public ICommand StepSelectUpCmd
        {
            get
            {
                // Step rows move the same way as cycle rows, one place up per click, and the moved
                // row stays selected.
                return new RelayCommand(() =>
                {
                    if (SelectStepSet == null) return;
                    int index = StepSetList.IndexOf(SelectStepSet);
                    if (index <= 0) return;
                    var cur = SelectStepSet;
                    StepSetList.Remove(SelectStepSet);
                    StepSetList.Insert(index - 1, cur);
                    SelectStepSet = StepSetList[index - 1];
                });
            }
        }
        /// <summary>
        /// 修改工步表格参数往下移动命令
        /// </summary>
        public ICommand StepSelectDownCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (SelectStepSet == null) return;
                    int index = StepSetList.IndexOf(SelectStepSet);
                    // This stops at the last step row, as the cycle down command does.
                    if (index >= StepSetList.Count - 1) return;
                    var cur = SelectStepSet;
                    StepSetList.Remove(SelectStepSet);
                    StepSetList.Insert(index + 1, cur);
                    SelectStepSet = StepSetList[index + 1];
                });
            }
        }
        /// <summary>
        /// 修改记录表格参数往上移动命令
        /// </summary>
        public ICommand RecordSelectUpCmd
        {
            get
            {
                // Record rows move the same way, and SaveConfig later writes this order into
                // ListAllDetailDisplay.
                return new RelayCommand(() =>
                {
                    if (SelectRecordSet == null) return;
                    int index = RecordSetList.IndexOf(SelectRecordSet);
                    if (index <= 0) return;
                    var cur = SelectRecordSet;
                    RecordSetList.Remove(SelectRecordSet);
                    RecordSetList.Insert(index - 1, cur);
                    SelectRecordSet = RecordSetList[index - 1];
                });
            }
        }
        /// <summary>
        /// 修改记录表格参数往下移动命令
        /// </summary>
        public ICommand RecordSelectDownCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (SelectRecordSet == null) return;
                    int index = RecordSetList.IndexOf(SelectRecordSet);
                    // A move down stops at the last record row.
                    if (index >= RecordSetList.Count - 1) return;
                    var cur = SelectRecordSet;
                    RecordSetList.Remove(SelectRecordSet);
                    RecordSetList.Insert(index + 1, cur);
                    SelectRecordSet = RecordSetList[index + 1];
                });
            }
        }
        /// <summary>
        /// 删除曲线命令
        /// </summary>
        public ICommand CurverDeleteCmd =>
            new RelayCommand(() =>
            {
                // At least one curve always remains. With a single curve, or none, the command
                // does nothing.
                if (CurveSetList?.Count <= 1)
                {
                    return;
                }
                // Only the first curve marked IsSelect is removed, even if several are marked.
                var cur = CurveSetList.Where(item => item.IsSelect).FirstOrDefault();
                if (cur == null)
                {
                    return;
                }
                CurveSetList.Remove(cur);
            });
        /// <summary>
        /// 添加曲线命令
        /// </summary>
        public ICommand CurverAddCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // The dialog's view model gets the file and start mode, and its X axis is set
                    // up before the curve list is handed over.
                    var winAddCurveViewModel = new WinAddCurveViewModel(_file, StartType);
                    winAddCurveViewModel.InitXAxis();
                    // The dialog edits clones, so closing it without confirming leaves
                    // CurveSetList exactly as it was.
                    var list = new ObservableCollection<ExportCustomCurveModel>();
                    foreach (var t in CurveSetList)
                    {
                        list.Add(new ExportCustomCurveModel(t.CurveParam.Clone()));
                    }
                    // A blank curve is appended and preselected, so the dialog opens on the new
                    // entry.
                    var newCurve = new ExportCustomCurveModel(new Common.CurveParam()) { IsSelect = true };
                    list.Add(newCurve);
                    winAddCurveViewModel.CurveSetList = list;
                    winAddCurveViewModel.SelectAdvCurve = newCurve;

                    Views.WinAddCurve winAddCurve = new Views.WinAddCurve() { DataContext = winAddCurveViewModel };
                    // ShowDialog returns a nullable bool. Only true counts as confirmation, and
                    // null or false is a cancel.
                    var rt = winAddCurve.ShowDialog();
                    if (rt != null && rt.Value)
                    {
                        // On confirmation the whole list is replaced in the dialog's order, and it
                        // is cleared in place, so the collection instance stays the same for
                        // bindings.
                        CurveSetList.Clear();
                        foreach (var t in winAddCurveViewModel.CurveSetList)
                        {
                            // Curves with no Y line are dropped. Example: if the user confirms
                            // without adding a Y line to the new blank curve, only the earlier
                            // curves come back.
                            if (t.CurveParam.ListYLine.Count > 0)
                            {
                                CurveSetList.Add(new ExportCustomCurveModel(t.CurveParam.Clone()));
                            }
                        }
                    }
                });
            }
        }
        /// <summary>
        /// C1倍率命令
        /// </summary>
        public ICommand C1RateCmd
        {
            get
            {
                // The command fills the five section fields with a fixed preset. It does not
                // switch on time-range mode or save anything; SaveConfig still validates these
                // values when it runs.
                return new RelayCommand(() =>
                {
                    try
                    {
                        // Each assignment raises PropertyChanged. An exception thrown by a handler
                        // is caught below and logged rather than passed on to the command.
                        FilterSection1Time = "10:00";
                        FilterSection1Volt = "20";
                        FilterSection2Time1 = "40:00";
                        FilterSection2Time2 = "01:00";
                        FilterSection3Volt = "20";
                    }
                    catch (Exception ex)
                    {
                        // The exception text is logged and nothing is shown to the user. Fields
                        // assigned before the failure keep their new values.
                        Common.LogFile.LogErr(string.Format("btnC1_Click {0}", ex.ToString()));
                    }
                });
            }
        }
        /// <summary>
        /// C2倍率命令
        /// </summary>
        public ICommand C2RateCmd
        {
            get
            {
                // This preset differs from the C1 one only in the section 1 time and the section 2
                // start time; the volts and the section 2 end time are the same.
                return new RelayCommand(() =>
                {
                    try
                    {
                        FilterSection1Time = "30:00";
                        FilterSection1Volt = "20";
                        FilterSection2Time1 = "4:00:00";
                        FilterSection2Time2 = "01:00";
                        FilterSection3Volt = "20";
                    }
                    catch (Exception ex)
                    {
                        Common.LogFile.LogErr(string.Format("btnC1_Click {0}", ex.ToString()));
                    }
                });
            }
        }

        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Every bindable property of this class raises this event through OnPropertyChanged,
        /// including the extra notifications for derived properties and commands.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is read once through ?., so with no subscribers nothing is raised.
        /// </summary>
        protected void RaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling property's name. The command and
        /// header notifications pass a name explicitly through nameof.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region PrivateFields
        /// <summary>
        /// These fields back the bindable properties above. Only those property setters should
        /// write them, or no change notification is raised.
        /// </summary>
        private WpfCommon.WinStartType startType;
        /// <summary>
        /// This field holds the clone made in the constructor, and every edit from the dialog ends
        /// up in it.
        /// </summary>
        private Common.CustomReportParam reportParam;
        private ObservableCollection<ExportCustomExcelSetModel> excelSetList;
        private ObservableCollection<ExportCustomChlInfoModel> chlInfoSetList;
        /// <summary>
        /// Each selected row field holds the row last chosen in the matching list. The move
        /// commands compare it by reference through IndexOf.
        /// </summary>
        private ObservableCollection<ExportCustomAxisTypeModel> cycleSetList;
        private ExportCustomAxisTypeModel selectCycleSet;
        private ObservableCollection<ExportCustomAxisTypeModel> stepSetList;
        private ExportCustomAxisTypeModel selectStepSet;
        private ObservableCollection<ExportCustomAxisTypeModel> recordSetList;
        private ExportCustomAxisTypeModel selectRecordSet;
        private ObservableCollection<ExportCustomCurveModel> curveSetList;
        private ObservableCollection<ExportCustomAuxModel> auxSetList;

        /// <summary>
        /// The select-all flags start false, which InitParam relies on when it derives them from
        /// the rows.
        /// </summary>
        private bool chlInfoSelectAll;
        private bool cycleSelectAll;
        private bool stepSelectAll;
        private bool recordSelectAll;
        private bool auxSelectAll;

        /// <summary>
        /// This flag is set once by the constructor and decides which collections InitParam builds
        /// and which parts SaveConfig writes.
        /// </summary>
        private bool isCustomExcel;
        private int txtType;
        private bool is9s;

        /// <summary>
        /// The default of 200 stays only outside DataFilterView. In that mode InitParam replaces it
        /// with the value from the config.
        /// </summary>
        private int filterRecordCount = 200;
        private string filterSection1Time;
        private string filterSection1Volt;
        private string filterSection2Time1;
        private string filterSection2Time2;
        private string filterSection3Volt;

        /// <summary>
        /// These two flags are loaded only in DataFilterView, but SaveConfig writes them in either
        /// filter mode.
        /// </summary>
        private bool filterDelErrVolt;
        private bool del0Record;

        /// <summary>
        /// IsDataFilter maps to IsCustomExportFilter in the config. IsFilterByTimeRange chooses
        /// between the time and volt sections and the record count.
        /// </summary>
        private bool isDataFilter;
        private bool isFilterByTimeRange;
        #endregion
    }
}
