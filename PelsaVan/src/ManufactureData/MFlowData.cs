/*
 * Three independent record types for manufacturing data, with no methods beyond property
 * accessors: MfgProductCode gathers code strings, RF band and power fields, a series number and a
 * model, MfgProductInfo pairs a version and serial string for the main board, RF board and each
 * module, and MfgProductMsn wraps one serial string. No setter validates, trims or relates its
 * value, so null, empty or mismatched entries are stored as given, and int fields read 0 until
 * assigned.
 */
using PelsaVan.OrgData;

namespace PelsaVan.ManufactureData
{
    /// <summary>
    /// The code fields are separate strings; the class does not build or split any combined product
    /// code from them.
    /// </summary>
    public class MfgProductCode
    {
        private string _ProductSystemCategoryCode;

        public string ProductSystemCategoryCode
        {
            get { return _ProductSystemCategoryCode; }
            set { _ProductSystemCategoryCode = value; }
        }
        private string _ProductCategoryCode;

        public string ProductCategoryCode
        {
            get { return _ProductCategoryCode; }
            set { _ProductCategoryCode = value; }
        }
        private string _ProductSeriesCode;

        public string ProductSeriesCode
        {
            get { return _ProductSeriesCode; }
            set { _ProductSeriesCode = value; }
        }
        private string _ProductHardwareCode;

        public string ProductHardwareCode
        {
            get { return _ProductHardwareCode; }
            set { _ProductHardwareCode = value; }
        }
        
        /// <summary>
        /// The two band type IDs are plain ints defaulting to 0, and nothing here keeps them
        /// consistent with the single-or-dual string below.
        /// </summary>
        private int _RFSecondBandTypeID;

        public int RFSecondBandTypeID
        {
            get { return _RFSecondBandTypeID; }
            set { _RFSecondBandTypeID = value; }
        }
        private int _RFFirstBandTypeID;

        public int RFFirstBandTypeID
        {
            get { return _RFFirstBandTypeID; }
            set { _RFFirstBandTypeID = value; }
        }
        private string _RFBandSingleDual;

        public string RFBandSingleDual
        {
            get { return _RFBandSingleDual; }
            set { _RFBandSingleDual = value; }
        }
        /// <summary>
        /// Stored independently of ProductSeriesCode; no conversion or check ties this number to
        /// the code string.
        /// </summary>
        private int _ProductSeriesNo;

        public int ProductSeriesNo
        {
            get { return _ProductSeriesNo; }
            set { _ProductSeriesNo = value; }
        }
        /// <summary>
        /// Kept as a string, so any numeric meaning or range must be parsed and checked by whoever
        /// reads it.
        /// </summary>
        private string _RFMaxTxPower;

        public string RFMaxTxPower
        {
            get { return _RFMaxTxPower; }
            set { _RFMaxTxPower = value; }
        }
        private string _Model;

        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
    }
    /// <summary>
    /// Each part gets a VerNum and SerNum string pair; a part that is never set simply leaves both
    /// null.
    /// </summary>
    public class MfgProductInfo
    {
        private string _MainBoardVerNum;

        public string MainBoardVerNum
        {
            get { return _MainBoardVerNum; }
            set { _MainBoardVerNum = value; }
        }
        private string _MainBoardSerNum;

        public string MainBoardSerNum
        {
            get { return _MainBoardSerNum; }
            set { _MainBoardSerNum = value; }
        }
        private string _RFBoardVerNum;

        public string RFBoardVerNum
        {
            get { return _RFBoardVerNum; }
            set { _RFBoardVerNum = value; }
        }
        private string _RFBoardSerNum;

        public string RFBoardSerNum
        {
            get { return _RFBoardSerNum; }
            set { _RFBoardSerNum = value; }
        }
        private string _BluetoothModuleVerNum;

        public string BluetoothModuleVerNum
        {
            get { return _BluetoothModuleVerNum; }
            set { _BluetoothModuleVerNum = value; }
        }
        private string _BluetoothModuleSerNum;

        public string BluetoothModuleSerNum
        {
            get { return _BluetoothModuleSerNum; }
            set { _BluetoothModuleSerNum = value; }
        }
        private string _GPSModuleVerNum;

        public string GPSModuleVerNum
        {
            get { return _GPSModuleVerNum; }
            set { _GPSModuleVerNum = value; }
        }
        private string _GPSModuleSerNum;

        public string GPSModuleSerNum
        {
            get { return _GPSModuleSerNum; }
            set { _GPSModuleSerNum = value; }
        }
        private string _GSMModuleVerNum;

        public string GSMModuleVerNum
        {
            get { return _GSMModuleVerNum; }
            set { _GSMModuleVerNum = value; }
        }
        private string _GSMModuleSerNum;

        public string GSMModuleSerNum
        {
            get { return _GSMModuleSerNum; }
            set { _GSMModuleSerNum = value; }
        }
    }
    /// <summary>
    /// Holds one string only; no format or uniqueness is checked when it is set.
    /// </summary>
    public class MfgProductMsn
    {
        private string _ManuSerialNumber;

        public string ManuSerialNumber
        {
            get { return _ManuSerialNumber; }
            set { _ManuSerialNumber = value; }
        }
    }
}
