/*
 * Binds the barcode section of the system settings to a settings page: the constructor copies
 * values from the shared RuntimeData.SysConfig into observable properties through Init, the page
 * edits them, and SaveToSystemSetting writes them back into the sysSet object of whatever
 * SysConfigParam it is given. Each property raises PropertyChanged only when its value actually
 * changes. The two alarm-handling settings are translated between SystemSet.TipType and
 * TipOperationType in both directions, with ToTipType covering the save side.
 */
using Common;
using Infrastructure.Core;
using WpfCommon;

namespace BTSBusinessControls.ViewModels
{
    public class BarCodeConfigModel : ConfigModelBase
    {
        /// <summary>
        /// Starts as CSV, and Init leaves it there when the stored file type matches none of Excel,
        /// CSV or TXT.
        /// </summary>
        private BarcodeFileType _barcodeFileType = BarcodeFileType.CSV;

        /// <summary>
        /// Loads from the shared RuntimeData.SysConfig, so a freshly built model already holds the
        /// stored barcode settings.
        /// </summary>
        public BarCodeConfigModel()
        {
            Init(RuntimeData.SysConfig);
        }

        /// <summary>
        /// 条码文件类型
        /// </summary>
        public BarcodeFileType BarcodeFileType
        {
            get { return _barcodeFileType; }
            set
            {
                // Assigning the current value returns early, so bindings that write back an
                // unchanged value raise no PropertyChanged.
                if (_barcodeFileType == value)
                {
                    return;
                }
                _barcodeFileType = value;
                OnPropertyChanged(() => BarcodeFileType);
            }
        }

        private bool _allowSpecialInput;

        /// <summary>
        /// 允许条码中含有特殊符号
        /// </summary>
        public bool AllowSpecialInput
        {
            get { return _allowSpecialInput; }
            set
            {
                if (_allowSpecialInput == value)
                {
                    return;
                }
                _allowSpecialInput = value;
                OnPropertyChanged(() => AllowSpecialInput);
            }
        }

        /// <summary>
        /// Filled from sysSet.BarcodeLength and written back unchanged; being uint, it can never
        /// hold a negative length.
        /// </summary>
        private uint _barCodeLenght;
        /// <summary>
        /// 条码最大长度
        /// </summary>
        public uint BarCodeLenght
        {
            get { return _barCodeLenght; }
            set
            {
                if (_barCodeLenght == value)
                {
                    return;
                }
                _barCodeLenght = value;
                OnPropertyChanged(() => BarCodeLenght);
            }
        }

        private uint _barcodeCountEachUnit;

        /// <summary>
        /// 每组电池的条码数
        /// </summary>
        public uint BarcodeCountEachUnit
        {
            get { return _barcodeCountEachUnit; }
            set
            {
                if (_barcodeCountEachUnit == value)
                {
                    return;
                }
                _barcodeCountEachUnit = value;
                OnPropertyChanged(() => BarcodeCountEachUnit);
            }
        }

        private string _formationPath;
        /// <summary>
        /// 默认工步文件路径
        /// </summary>
        public string FormationPath
        {
            get { return _formationPath; }
            set
            {
                // The static object.Equals treats two nulls as equal and does not throw when the
                // old path is null, unlike calling Equals on the field.
                if (Equals(_formationPath, value))
                {
                    return;
                }
                _formationPath = value;
                OnPropertyChanged(() => FormationPath);
            }
        }

        private bool _isCheckRepeat;
        /// <summary>
        /// 条码重复检查
        /// </summary>
        public bool IsCheckRepeat
        {
            get { return _isCheckRepeat; }
            set
            {
                if (_isCheckRepeat == value)
                {
                    return;
                }
                _isCheckRepeat = value;
                OnPropertyChanged(() => IsCheckRepeat);
            }
        }

        private TipOperationType _repeatOperationType;

        /// <summary>
        /// 条码重复处理方式
        /// </summary>
        public TipOperationType RepeatOperationType
        {
            get { return _repeatOperationType; }
            set
            {
                if (_repeatOperationType == value)
                {
                    return;
                }
                _repeatOperationType = value;
                OnPropertyChanged(() => RepeatOperationType);
            }
        }

        private TipOperationType _noneBarCodeOperationType;
        /// <summary>
        /// 条码为空，默认停止
        /// </summary>
        public TipOperationType NoneBarCodeOperationType
        {
            get { return _noneBarCodeOperationType; }
            set
            {
                if (_noneBarCodeOperationType == value)
                {
                    return;
                }
                _noneBarCodeOperationType = value;
                OnPropertyChanged(() => NoneBarCodeOperationType);
            }
        }

        /// <summary>
        /// Reads only sysConfig.sysSet; each assignment goes through the property setters, so a
        /// re-run raises notifications only for values that differ from what the page currently
        /// holds.
        /// </summary>
        public override void Init(SysConfigParam sysConfig)
        {
            SystemSet sysSet = sysConfig.sysSet;
            // A stored value outside the three cases leaves BarcodeFileType at whatever it held
            // before, which on first load is CSV.
            switch (sysSet.BarcodeFileTypee)
            {
                case SystemSet.BarcodeFileType.Excel:
                    BarcodeFileType = BarcodeFileType.Excel;
                    break;
                case SystemSet.BarcodeFileType.CSV:
                    BarcodeFileType = BarcodeFileType.CSV;
                    break;
                case SystemSet.BarcodeFileType.TXT:
                    BarcodeFileType = BarcodeFileType.TXT;
                    break;
            }
            // The setting stored as AllowSmallLetterBarcode is what drives AllowSpecialInput;
            // SaveToSystemSetting writes it back to the same field.
            AllowSpecialInput = sysSet.AllowSmallLetterBarcode;
            BarCodeLenght = sysSet.BarcodeLength;
            BarcodeCountEachUnit = sysSet.BarcodeCountEachUnit;
            FormationPath = sysSet.DefaultFormPath;
            IsCheckRepeat = sysSet.CheckHisBarcodeRepeate;
            // Only TurnOff loads as OffAlarmOff; every other stored value, BuzzerAlarmThenStop
            // included, loads as OnAlarmOn, so after a save through ToTipType a stored
            // BuzzerAlarmThenStop comes back as BuzzerAlarmThenStart.
            if (sysSet.RepeatWhenHisBarcode == SystemSet.TipType.TurnOff)
            {
                RepeatOperationType = TipOperationType.OffAlarmOff;
            }
            else
            {
                RepeatOperationType = TipOperationType.OnAlarmOn;
            }
            // Here all three TipType values have their own case; any other value leaves
            // NoneBarCodeOperationType unchanged, which on first load is the enum's default.
            switch (sysSet.NoBarcodeWhenStart)
            {
                case SystemSet.TipType.BuzzerAlarmThenStop:
                    NoneBarCodeOperationType = TipOperationType.OnAlarmOff;
                    break;
                case SystemSet.TipType.BuzzerAlarmThenStart:
                    NoneBarCodeOperationType = TipOperationType.OnAlarmOn;
                    break;
                case SystemSet.TipType.TurnOff:
                    NoneBarCodeOperationType = TipOperationType.OffAlarmOff;
                    break;
            }
        }

        /// <summary>
        /// Writes only into sysConfig.sysSet and nothing here persists it; fields of sysSet that
        /// this page does not own are left as they were.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            SystemSet sysSet = sysConfig.sysSet;

            // If BarcodeFileType holds a value outside the three cases, sysSet.BarcodeFileTypee is
            // left unchanged.
            switch (BarcodeFileType)
            {
                case BarcodeFileType.Excel:
                    sysSet.BarcodeFileTypee = SystemSet.BarcodeFileType.Excel;
                    break;
                case BarcodeFileType.CSV:
                    sysSet.BarcodeFileTypee = SystemSet.BarcodeFileType.CSV;
                    break;
                case BarcodeFileType.TXT:
                    sysSet.BarcodeFileTypee = SystemSet.BarcodeFileType.TXT;
                    break;
            }
            sysSet.AllowSmallLetterBarcode = AllowSpecialInput;
            sysSet.BarcodeLength = BarCodeLenght;
            sysSet.BarcodeCountEachUnit = BarcodeCountEachUnit;
            sysSet.DefaultFormPath = FormationPath;
            sysSet.CheckHisBarcodeRepeate = IsCheckRepeat;
            // The inverse of Init's mapping.
            sysSet.RepeatWhenHisBarcode = ToTipType(RepeatOperationType);
            sysSet.NoBarcodeWhenStart = ToTipType(NoneBarCodeOperationType);
        }

        /// <summary>
        /// Maps a page choice to the stored tip type: OnAlarmOff gives BuzzerAlarmThenStop,
        /// OnAlarmOn gives BuzzerAlarmThenStart, and OffAlarmOff or any other value falls to
        /// TurnOff.
        /// </summary>
        private static SystemSet.TipType ToTipType(TipOperationType type)
        {
            switch (type)
            {
                case TipOperationType.OnAlarmOff:
                    return SystemSet.TipType.BuzzerAlarmThenStop;
                case TipOperationType.OnAlarmOn:
                    return SystemSet.TipType.BuzzerAlarmThenStart;
                default:
                    return SystemSet.TipType.TurnOff;
            }
        }
    }
}
