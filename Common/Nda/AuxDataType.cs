/*
 * Names the aux data types and maps each one to its Unit.type, so the types present in an open
 * file can be listed.
 */
using System.Collections.Generic;

namespace Common.Nda
{
    /// <summary>
    /// 辅助通道数据类型
    /// </summary>
    public class AuxDataType
    {
        public enum DataType
        {
            aVolt,
            aTemp,
            aEnv,
            iCir,
        }

        /// <summary>
        /// Lists only three of the four types and leaves out iCir. GetAllDisplayAuxDataType still
        /// returns iCir when the file has that data.
        /// </summary>
        public static DataType[] AllDataType = { DataType.aVolt, DataType.aTemp, DataType.aEnv };

        private static readonly Dictionary<DataType, Unit.type> FileTypes = new Dictionary<DataType, Unit.type>
        {
            { DataType.aVolt, Unit.type.DAUX_VOLT },
            { DataType.aTemp, Unit.type.DAUX_TEMP },
            { DataType.aEnv, Unit.type.DAUX_ENV },
            { DataType.iCir, Unit.type.DAUX_ICIR },
        };

        /// <summary>
        /// 文件中有数据的辅助类型, less those in exclude (null for none).
        /// </summary>
        public static List<DataType> GetAllDisplayAuxDataType(IBTSFile file, List<DataType> exclude)
        {
            List<DataType> types = new List<DataType>();
            // For example, a file with volt and temp data and exclude [aTemp] gives [aVolt]. A
            // file with no aux data gives an empty list.
            foreach (var item in FileTypes)
            {
                if (file.HasCustomAuxType(item.Value) && (exclude == null || !exclude.Contains(item.Key)))
                {
                    types.Add(item.Key);
                }
            }
            return types;
        }
    }
}
