/*
 * Holds the state of the step-editor settings page: voltage, current, aux and protection ranges,
 * record times, column flags, bus counts, the step display mode, and the step-type rows with their
 * check state, custom names and colors. Values come in from a SysConfigParam through Init and go
 * back out through SaveToSystemSetting. Each settable property raises DoNotify only when its value
 * actually changes. The step-type rows are rebuilt as a new list by Init, RefreshDisplay,
 * LoadDefStepCmd and the public InitStepColor overload, which offer all step types or only the
 * normal ones depending on the global start mode. The zero-record flag is kept outside the system
 * settings, in a SysGlobalPrt loaded in the constructor and saved straight back during
 * SaveToSystemSetting.
 */
using Common;
using Infrastructure.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WpfCommon.Helpers;
using WpfCommon.Models.Config;

namespace BTSBusinessControls.ViewModels
{
    public class StepConfigModel : ConfigModelBase
    {
        /// <summary>
        /// Rows of the step-type grid. This class only replaces the whole list and never adds or
        /// removes rows in place.
        /// </summary>
        private List<DataGridStepColorModel> stepTypeSource = new List<DataGridStepColorModel>();
        private DataGridChannelColorModel selectedStepColor;
        private int rangeVolt;
        private int rangeAuxVolt;
        private double rangeCurr;
        private int rangeAuxTemp;
        private double currRange1;
        private double currRange2;
        private double currRange3;
        private double currRange4;
        private double prtRange;
        private string defaultRecordTime;
        private string minRecordTime;
        private bool isNominalSpecificCap;
        private bool isShowSingleStepCurrRange;
        private bool isShowAux;
        private bool isShowTempBox;
        private bool isShowOther;
        private bool isZeroRecord;
        /// <summary>
        /// Protection settings. Init reads ZeroRecord from this object and SaveToSystemSetting
        /// writes and saves it, so it must be loaded before Init runs.
        /// </summary>
        SysGlobalPrt _globalPrt;
        private string canBusNumber;
        private string rs485BusNumber;
        private bool startSearchBmsID;
        private List<DataGridStepEditorViewModel> stepEditorViewSource = new List<DataGridStepEditorViewModel>();
        private SystemSet.StepDisplayType stepDisplayMode;


        public StepConfigModel()
        {
            // Order matters: this load comes first because Init, called next, reads
            // _globalPrt.ZeroRecord and would fail on a null field.
            this._globalPrt = SysGlobalPrt.Load(true);
            Init(RuntimeData.SysConfig);
            // On a skin change, only the colors of the current rows are reset to the theme
            // brushes. Check state and custom names are kept, but colors that the public
            // InitStepColor overload read from saved settings are overwritten.
            RuntimeData.SkinChangedEvent += () =>
            {
                foreach (var item in StepTypeSource)
                {
                    InitStepColor(item);
                }
            };
        }

        public List<DataGridStepColorModel> StepTypeSource
        {
            get { return this.stepTypeSource; }
            set
            {
                // List does not override Equals, so this is a reference check: any newly built
                // list raises the notification, even if its rows are identical.
                if (Equals(this.StepTypeSource, value))
                {
                    return;
                }
                this.stepTypeSource = value;
                this.DoNotify(() => this.StepTypeSource);
            }
        }

        public DataGridChannelColorModel SelectedStepColor
        {
            get { return this.selectedStepColor; }
            set
            {
                if (Equals(this.selectedStepColor, value))
                {
                    return;
                }
                this.selectedStepColor = value;
                this.DoNotify(() => this.SelectedStepColor);
            }
        }
        /// <summary>
        /// Every settable property below follows the same pattern: an unchanged value returns
        /// early, so DoNotify fires only on a real change.
        /// </summary>
        public int RangeVolt
        {
            get { return this.rangeVolt; }
            set
            {
                if (this.rangeVolt == value)
                {
                    return;
                }
                this.rangeVolt = value;
                this.DoNotify(() => this.RangeVolt);
            }
        }

        public int RangeAuxVolt
        {
            get { return this.rangeAuxVolt; }
            set
            {
                if (this.rangeAuxVolt == value)
                {
                    return;
                }
                this.rangeAuxVolt = value;
                this.DoNotify(() => this.RangeAuxVolt);
            }
        }

        /// <summary>
        /// Doubles are compared with ==, so even a tiny rounding difference counts as a change and
        /// notifies.
        /// </summary>
        public double RangeCurr
        {
            get { return this.rangeCurr; }
            set
            {
                if (this.rangeCurr == value)
                {
                    return;
                }
                this.rangeCurr = value;
                this.DoNotify(() => this.RangeCurr);
            }
        }

        public int RangeAuxTemp
        {
            get { return this.rangeAuxTemp; }
            set
            {
                if (this.rangeAuxTemp == value)
                {
                    return;
                }
                this.rangeAuxTemp = value;
                this.DoNotify(() => this.RangeAuxTemp);
            }
        }

        /// <summary>
        /// CurrRange1 to CurrRange4 map to entries 0 to 3 of ListCurrRange. Init fills only the
        /// entries that exist, while SaveToSystemSetting always writes all four.
        /// </summary>
        public double CurrRange1
        {
            get { return this.currRange1; }
            set
            {
                if (this.currRange1 == value)
                {
                    return;
                }
                this.currRange1 = value;
                this.DoNotify(() => this.CurrRange1);
            }
        }

        public double CurrRange2
        {
            get { return this.currRange2; }
            set
            {
                if (this.currRange2 == value)
                {
                    return;
                }
                this.currRange2 = value;
                this.DoNotify(() => this.CurrRange2);
            }
        }

        public double CurrRange3
        {
            get { return this.currRange3; }
            set
            {
                if (this.currRange3 == value)
                {
                    return;
                }
                this.currRange3 = value;
                this.DoNotify(() => this.CurrRange3);
            }
        }

        public double CurrRange4
        {
            get { return this.currRange4; }
            set
            {
                if (this.currRange4 == value)
                {
                    return;
                }
                this.currRange4 = value;
                this.DoNotify(() => this.CurrRange4);
            }
        }

        public double PrtRange
        {
            get { return this.prtRange; }
            set
            {
                if (this.prtRange == value)
                {
                    return;
                }
                this.prtRange = value;
                this.DoNotify(() => this.PrtRange);
            }
        }

        /// <summary>
        /// Record times are kept as the raw strings from the settings and compared ordinally, so
        /// any difference in case or spacing counts as a change.
        /// </summary>
        public string DefaultRecordTime
        {
            get { return this.defaultRecordTime; }
            set
            {
                if (string.Equals(this.defaultRecordTime, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.defaultRecordTime = value;
                this.DoNotify(() => this.DefaultRecordTime);
            }
        }

        public string MinRecordTime
        {
            get { return this.minRecordTime; }
            set
            {
                if (string.Equals(this.minRecordTime, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.minRecordTime = value;
                this.DoNotify(() => this.MinRecordTime);
            }
        }

        public bool IsNominalSpecificCap
        {
            get { return this.isNominalSpecificCap; }
            set
            {
                if (this.isNominalSpecificCap == value)
                {
                    return;
                }
                this.isNominalSpecificCap = value;
                this.DoNotify(() => this.IsNominalSpecificCap);
            }
        }

        /// <summary>
        /// The four column flags mirror whether a HideType is present in ListSysHideItem. Init sets
        /// a flag true when its item is present, and SaveToSystemSetting adds the item back when
        /// the flag is true.
        /// </summary>
        public bool IsShowSingleStepCurrRange
        {
            get { return this.isShowSingleStepCurrRange; }
            set
            {
                if (this.isShowSingleStepCurrRange == value)
                {
                    return;
                }
                this.isShowSingleStepCurrRange = value;
                this.DoNotify(() => this.IsShowSingleStepCurrRange);
            }
        }

        public bool IsShowAux
        {
            get { return this.isShowAux; }
            set
            {
                if (this.isShowAux == value)
                {
                    return;
                }
                this.isShowAux = value;
                this.DoNotify(() => this.IsShowAux);
            }
        }

        public bool IsShowTempBox
        {
            get { return this.isShowTempBox; }
            set
            {
                if (this.isShowTempBox == value)
                {
                    return;
                }
                this.isShowTempBox = value;
                this.DoNotify(() => this.IsShowTempBox);
            }
        }

        public bool IsShowOther
        {
            get { return this.isShowOther; }
            set
            {
                if (this.isShowOther == value)
                {
                    return;
                }
                this.isShowOther = value;
                this.DoNotify(() => this.IsShowOther);
            }
        }

        public bool IsZeroRecord
        {
            get { return this.isZeroRecord; }
            set
            {
                if (this.isZeroRecord == value)
                {
                    return;
                }
                this.isZeroRecord = value;
                this.DoNotify(() => this.IsZeroRecord);
            }
        }

        /// <summary>
        /// Bus counts are edited as text; SaveToSystemSetting parses them back into uint.
        /// </summary>
        public string CanBusNumber
        {
            get { return this.canBusNumber; }
            set
            {
                if (string.Equals(this.canBusNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.canBusNumber = value;
                this.DoNotify(() => this.CanBusNumber);
            }
        }

        public string Rs485BusNumber
        {
            get { return this.rs485BusNumber; }
            set
            {
                if (string.Equals(this.rs485BusNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.rs485BusNumber = value;
                this.DoNotify(() => this.Rs485BusNumber);
            }
        }

        public bool StartSearchBmsID
        {
            get { return this.startSearchBmsID; }
            set
            {
                if (this.startSearchBmsID == value)
                {
                    return;
                }
                this.startSearchBmsID = value;
                this.DoNotify(() => this.StartSearchBmsID);
            }
        }

        /// <summary>
        /// Set only through this setter; neither Init nor SaveToSystemSetting reads or fills it.
        /// </summary>
        public List<DataGridStepEditorViewModel> StepEditorViewSource
        {
            get { return this.stepEditorViewSource; }
            set
            {
                if (Equals(this.StepEditorViewSource, value))
                {
                    return;
                }
                this.stepEditorViewSource = value;
                this.DoNotify(() => this.StepEditorViewSource);
            }
        }

        public SystemSet.StepDisplayType StepDisplayMode
        {
            get
            {
                return stepDisplayMode;
            }
            set
            {
                if (this.stepDisplayMode == value)
                {
                    return;
                }
                this.stepDisplayMode = value;
                this.DoNotify(() => this.StepDisplayMode);
            }
        }


        /// <summary>
        /// Read from the global configuration on every get and never notified, so bindings only see
        /// a mode change when they read the property again.
        /// </summary>
        public bool IsProfessionalMode
        {
            get
            {
                return RuntimeData.SysConfig.sysSet.StartModee81== SystemSet.StartMode81.专业模式;
            }
        }


        public ICommand LoadDefStepCmd
        {
            get
            {
                // A new RelayCommand is created on each get of the property.
                return new RelayCommand(() =>
                {
                    // Professional mode offers every step type; otherwise only the normal set is
                    // offered.
                    StepType.type[] source;
                    if (RuntimeData.SysConfig.sysSet.StartModee81== SystemSet.StartMode81.专业模式)
                    {
                        source = StepType.AllStepTypeColleges;
                    }
                    else
                    {
                        source = StepType.NormalStepTypeColleges;
                    }
                    List<DataGridStepColorModel> vms = new List<DataGridStepColorModel>();
                    foreach (var stepType in source)
                    {
                        var vm = new DataGridStepColorModel();
                        vm.StepType = stepType;
                        // Check state comes from DefaulStepTypeColleges rather than the saved
                        // ListStepType, and custom names are cleared. Nothing reaches the settings
                        // until SaveToSystemSetting runs.
                        vm.IsChecked = StepType.DefaulStepTypeColleges.Contains(stepType);
                        vm.CustomName = null;
                        this.InitStepColor(vm);
                        vms.Add(vm);
                    }

                    this.StepTypeSource = vms;
                });
            }
        }

        /// <summary>
        /// Copies sysConfig.sysSet into the properties and then rebuilds the step-type rows.
        /// Because every setter compares first, only values that differ from the current state
        /// raise notifications.
        /// </summary>
        public override void Init(SysConfigParam sysConfig)
        {
            SystemSet sysSetting = sysConfig.sysSet;
            this.RangeVolt = sysSetting.VoltRange;
            this.RangeAuxVolt = sysSetting.AuxVoltRange;
            this.RangeAuxTemp = sysSetting.AuxTempRange;
            // Unit.GetCurrRange turns the stored integer range into the displayed double;
            // SaveToSystemSetting converts it back with the private GetCurrRange.
            this.RangeCurr = Unit.GetCurrRange(sysSetting.CurrRange);
            // If the list has fewer than four entries, the missing CurrRange properties keep their
            // previous values, which are 0 on the first load from the constructor.
            if (sysSetting.ListCurrRange.Count > 0)
            {
                this.CurrRange1 = Common.Unit.GetCurrRange(sysSetting.ListCurrRange[0]);
            }
            if (sysSetting.ListCurrRange.Count > 1)
            {
                this.CurrRange2 = Common.Unit.GetCurrRange(sysSetting.ListCurrRange[1]);
            }
            if (sysSetting.ListCurrRange.Count > 2)
            {
                this.CurrRange3 = Common.Unit.GetCurrRange(sysSetting.ListCurrRange[2]);
            }
            if (sysSetting.ListCurrRange.Count > 3)
            {
                this.CurrRange4 = Common.Unit.GetCurrRange(sysSetting.ListCurrRange[3]);
            }
            this.PrtRange = sysSetting.PrtRange;
            this.IsNominalSpecificCap = sysSetting.IsNominalSpecificCap;
            this.DefaultRecordTime = sysSetting.DefaultRecordTime;
            this.MinRecordTime = sysSetting.MinRecordTime;

            // The mode is read from the global RuntimeData.SysConfig, not from the sysConfig
            // argument.
            StepType.type[] source;
            if (RuntimeData.SysConfig.sysSet.StartModee81== SystemSet.StartMode81.专业模式)
            {
                source = StepType.AllStepTypeColleges;
            }
            else
            {
                source = StepType.NormalStepTypeColleges;
            }
            List<DataGridStepColorModel> vms = new List<DataGridStepColorModel>();
            foreach (var stepType in source)
            {
                var vm = new DataGridStepColorModel();
                vm.StepType = stepType;
                vm.IsChecked = sysSetting.ListStepType.Contains(stepType);
                // Custom names and saved colors are not loaded here. InitStepColor(vm) gives each
                // row the theme colors; only the public InitStepColor(SystemSet) overload reads
                // DicStepStepTypeCustom and the color dictionaries.
                vm.CustomName = null;
                this.InitStepColor(vm);
                vms.Add(vm);
            }

            this.StepTypeSource = vms;

            this.IsShowSingleStepCurrRange = sysSetting.ListSysHideItem.Contains(Common.SysHideItem.HideType.EditorCurrRangeCol);
            this.IsShowAux = sysSetting.ListSysHideItem.Contains(Common.SysHideItem.HideType.EditorAuxColumns);
            this.IsShowTempBox = sysSetting.ListSysHideItem.Contains(Common.SysHideItem.HideType.EditorTempColumns);
            this.IsShowOther = sysSetting.ListSysHideItem.Contains(Common.SysHideItem.HideType.EditorAuxOtherColumns);
            // A ZeroRecord of 0 means the flag is on. SaveToSystemSetting writes 0 for true and 1
            // for false, keeping the same mapping.
            this.IsZeroRecord = this._globalPrt.ZeroRecord == 0;
            this.StepDisplayMode = sysSetting.StepDisplayMode;
            // The counts are turned into strings for editing; SaveToSystemSetting parses them
            // back.
            this.CanBusNumber = sysSetting.CanDbcCount.ToString();
            this.Rs485BusNumber = sysSetting.Rs485Count.ToString();
            this.StartSearchBmsID = sysSetting.IsStartSearchBmsID;
        }

        /// <summary>
        /// Rebuilds only the step-type rows from the current global ListStepType and leaves every
        /// other property as it is. Custom names become null and colors return to the theme
        /// brushes.
        /// </summary>
        public void RefreshDisplay()
        {
            SystemSet sysSetting = RuntimeData.SysConfig.sysSet;
            StepType.type[] source;
            if (RuntimeData.SysConfig.sysSet.StartModee81 == SystemSet.StartMode81.专业模式)
            {
                source = StepType.AllStepTypeColleges;
            }
            else
            {
                source = StepType.NormalStepTypeColleges;
            }
            List<DataGridStepColorModel> vms = new List<DataGridStepColorModel>();
            foreach (var stepType in source)
            {
                var vm = new DataGridStepColorModel();
                vm.StepType = stepType;
                vm.IsChecked = sysSetting.ListStepType.Contains(stepType);
                vm.CustomName = null;
                this.InitStepColor(vm);
                vms.Add(vm);
            }
            this.StepTypeSource = vms;
        }

        /// <summary>
        /// Writes the properties back into sysConfig.sysSet, clearing each list and dictionary
        /// before refilling it from the current state. The protection settings are saved to their
        /// own store partway through this method.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            SystemSet sysSetting = sysConfig.sysSet;
            sysSetting.VoltRange = this.RangeVolt;
            sysSetting.AuxVoltRange = this.RangeAuxVolt;
            sysSetting.AuxTempRange = this.RangeAuxTemp;
            // Example: RangeCurr 0.0005 converts to 0, so the stored CurrRange is left as it was
            // instead of being set to 0.
            int currRange = this.GetCurrRange(this.RangeCurr);
            if (currRange != 0)
            {
                sysSetting.CurrRange = currRange;
            }
            // Unlike CurrRange above, ListCurrRange always ends with exactly four entries, and a
            // value below 0.001 is stored here as 0.
            sysSetting.ListCurrRange.Clear();
            sysSetting.ListCurrRange.Add(this.GetCurrRange(this.CurrRange1));
            sysSetting.ListCurrRange.Add(this.GetCurrRange(this.CurrRange2));
            sysSetting.ListCurrRange.Add(this.GetCurrRange(this.CurrRange3));
            sysSetting.ListCurrRange.Add(this.GetCurrRange(this.CurrRange4));
            sysSetting.PrtRange = this.PrtRange;
            sysSetting.IsNominalSpecificCap = this.IsNominalSpecificCap;
            sysSetting.DefaultRecordTime = this.DefaultRecordTime;
            sysSetting.MinRecordTime = this.MinRecordTime;

            // All four step collections are cleared first, so types that were unchecked or renamed
            // in the grid leave no stale entries behind.
            sysSetting.ListStepType.Clear();
            sysSetting.DicStepStepTypeCustom.Clear();
            sysSetting.DicStepColor.Clear();
            sysSetting.DicStepBlackColor.Clear();
            // The colors of every row are saved, whether checked or not. Only checked rows go into
            // ListStepType, and only rows with a non-empty CustomName go into the name dictionary.
            foreach (var item in StepTypeSource)
            {
                if (item.IsChecked)
                {
                    sysSetting.ListStepType.Add(item.StepType);
                }

                if (!string.IsNullOrEmpty(item.CustomName))
                {
                    sysSetting.DicStepStepTypeCustom.Add(item.StepType, item.CustomName);
                }

                // Each brush is turned into a Color and then converted by GetWfColor into the
                // dictionary's color type. The reverse conversion is GetWpfColor in the public
                // InitStepColor.
                sysSetting.DicStepColor[item.StepType] = ColorConverterUtil.GetWfColor(item.ForeColorBrush.ToColor());
                sysSetting.DicStepBlackColor[item.StepType] = ColorConverterUtil.GetWfColor(item.BackColorBrush.ToColor());
            }

            sysSetting.ListSysHideItem.Clear();
            if (this.IsShowSingleStepCurrRange)
            {
                sysSetting.ListSysHideItem.Add(Common.SysHideItem.HideType.EditorCurrRangeCol);
            }
            if (this.IsShowAux)
            {
                sysSetting.ListSysHideItem.Add(Common.SysHideItem.HideType.EditorAuxColumns);
            }
            if (this.IsShowTempBox)
            {
                sysSetting.ListSysHideItem.Add(Common.SysHideItem.HideType.EditorTempColumns);
            }
            if (this.IsShowOther)
            {
                sysSetting.ListSysHideItem.Add(Common.SysHideItem.HideType.EditorAuxOtherColumns);
            }

            // Saved at once with Save(true), separately from whatever the caller does with
            // sysConfig. PrtWhenPanErr is set to 0 on every save.
            this._globalPrt.ZeroRecord = (byte) (this.IsZeroRecord ? 0 : 1);
            this._globalPrt.PrtWhenPanErr = 0;
            this._globalPrt.Save(true);
            sysSetting.StepDisplayMode = this.StepDisplayMode;
            uint canBusCount;
            // TryParse sets the out value to 0 on failure, so empty text, non-numeric text,
            // negative numbers or values above uint.MaxValue all store a count of 0.
            uint.TryParse(this.CanBusNumber, out canBusCount);
            sysSetting.CanDbcCount = canBusCount;
            uint rs485BusCount;
            uint.TryParse(this.Rs485BusNumber, out rs485BusCount);
            sysSetting.Rs485Count = rs485BusCount;
            sysSetting.IsStartSearchBmsID = StartSearchBmsID;
        }

        /// <summary>
        /// Builds rows from the given SystemSet, including its custom names and saved colors. A
        /// type with no color entry defaults to black text on a white background, and a type with
        /// no custom name is left unassigned. Which step types appear still follows the global
        /// start mode.
        /// </summary>
        public void InitStepColor(SystemSet sysSetting)
        {
            StepType.type[] source;
            if (RuntimeData.SysConfig.sysSet.StartModee81== SystemSet.StartMode81.专业模式)
            {
                source = StepType.AllStepTypeColleges;
            }
            else
            {
                source = StepType.NormalStepTypeColleges;
            }
            List<DataGridStepColorModel> vms = new List<DataGridStepColorModel>();
            foreach (var stepType in source)
            {
                var vm = new DataGridStepColorModel();
                vm.StepType = stepType;
                vm.IsChecked = sysSetting.ListStepType.Contains(stepType);
                if (sysSetting.DicStepStepTypeCustom.ContainsKey(stepType))
                {
                    vm.CustomName = sysSetting.DicStepStepTypeCustom[stepType];
                }
                vm.ForeColorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                if (sysSetting.DicStepColor.ContainsKey(stepType))
                {
                    vm.ForeColorBrush = ColorConverterUtil.GetWpfColor(sysSetting.DicStepColor[stepType]).ToBrush();
                }

                vm.BackColorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                if (sysSetting.DicStepBlackColor.ContainsKey(stepType))
                {
                    vm.BackColorBrush = ColorConverterUtil.GetWpfColor(sysSetting.DicStepBlackColor[stepType]).ToBrush();
                }
                vms.Add(vm);
            }

            this.StepTypeSource = vms;
        }

        /// <summary>
        /// Applies theme colors: a transparent background and a foreground brush looked up in
        /// Application.Current.Resources by step category. A resource of a brush type other than
        /// SolidColorBrush would throw InvalidCastException at the cast.
        /// </summary>
        private void InitStepColor(DataGridStepColorModel model)
        {
            model.BackColorBrush = new SolidColorBrush(Colors.Transparent);
            // The checks run in order and the first match wins: charge types, then discharge
            // types, then 静置 and 搁置. 工步跳转, 循环 and any other type end with MainForeground.
            if (StepType.IsCharge(model.StepType))
            {
                model.ForeColorBrush = (SolidColorBrush)Application.Current.Resources["ChargeBrush"];
                return;
            }
            if (StepType.IsDisCharge(model.StepType))
            {
                model.ForeColorBrush = (SolidColorBrush)Application.Current.Resources["DischargeBrush"];
                return;
            }
            if (model.StepType == StepType.type.静置)
            {
                model.ForeColorBrush = (SolidColorBrush)Application.Current.Resources["RestBrush"];
                return;
            }
            if (model.StepType == StepType.type.搁置)
            {
                model.ForeColorBrush = (SolidColorBrush)Application.Current.Resources["PauseBrush"];
                return;
            }
            if (model.StepType == StepType.type.工步跳转 || model.StepType == StepType.type.循环)
            {
                model.ForeColorBrush = (SolidColorBrush)Application.Current.Resources["MainForeground"];
                return;
            }
            model.ForeColorBrush = (SolidColorBrush)Application.Current.Resources["MainForeground"];
        }

        /// <summary>
        /// Encodes a displayed current range as an int. Values of 1000 or more are stored as
        /// positive whole numbers, values from 1 up to 1000 as negative whole numbers, and values
        /// below 1 as negative billionths. The int casts truncate any fraction.
        /// </summary>
        private int GetCurrRange(double dRange)
        {
            // This also returns 0 for zero and for negative input.
            if (dRange < 0.001)
            {
                return 0;
            }
            // Example: 2500.7 gives 2500.
            if (dRange >= 1000)
            {
                return (int)dRange;
            }
            // Example: 0.5 gives -500000000, and 0.002 gives about -2000000. Because dRange is
            // below 1 here, the product stays under 1e9 and fits in an int.
            if (dRange < 1)
            {
                return -(int)(dRange * 1000000000);
            }
            // Example: 12.8 gives -12, so values from 1 up to 1000 keep only their whole part.
            return -(int)dRange;
        }
    }
}
