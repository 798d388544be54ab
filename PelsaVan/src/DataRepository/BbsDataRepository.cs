/*
 * Reads and writes the BSS database of a model or profile. The file is the path given to the
 * constructor, or the U4BSS.db template when no path is given. Reads map rows onto entities by
 * column name. Each save sends one script that deletes the whole table and inserts the new rows
 * between begin and commit, so a saved table holds only the rows of the last save.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelsaVan.BusinessData;
using PelsaVan.FilePath;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// The BSS database of a model or profile: customer, product protocols, functions, power
    /// levels and the after-sales contacts.
    /// </summary>
    public class BbsDataRepository : SQLiteDataRepository, IBbsDataRepository
    {
        /// <summary>
        /// Both constructors set this field, and ConnString returns it as the database file.
        /// </summary>
        private string dbFilePath = null;

        public override string ConnString
        {
            get { return this.dbFilePath; }
            // The protected setter lets a subclass point the repository at another file.
            protected set { this.dbFilePath = value; }
        }

        /// <summary>
        /// The program's BSS template.
        /// </summary>
        public BbsDataRepository()
            : this(PathsManagement.GetU4BSSDbPathFullName())
        {
        }

        public BbsDataRepository(string dbFilePath)
        {
            this.dbFilePath = dbFilePath;
        }

        #region UINameMenuTable
        public Dictionary<int, string> GetUINameByModelID(int ModelID)
        {
            Dictionary<int, string> names = new Dictionary<int, string>();
            // The dictionary maps UIID to UIName for one model.
            DataTable dt = ExcDataTable(string.Format("select UIID, UIName from tabUINameMenu where ModelID = {0};", ModelID));
            foreach (DataRow row in dt.Rows)
            {
                // The row is set through the indexer, so with duplicate UIIDs the last row wins. A
                // NULL or non-numeric UIID makes int.Parse throw.
                names[int.Parse(row["UIID"].ToString())] = row["UIName"].ToString();
            }
            return names;
        }
        #endregion

        #region CustomerTable
        public bool SaveBssParameters(Customer customer, ProductProtocol productProtocol, VoiceCallVocoderSetting vocoderSetting, ProductAppearance prodAppearance)
        {
            // All four tables are emptied and then get one row each inside a single transaction. A
            // null argument makes InsertSql throw before any statement runs.
            StringBuilder strb = new StringBuilder("begin;");
            strb.Append("delete from tabCustomer;delete from tabProductProtocol;delete from tabVoiceCallVocoderSetting;delete from tabProductAppearance;");
            strb.Append(InsertSql("tabCustomer", customer));
            strb.Append(InsertSql("tabProductProtocol", productProtocol));
            strb.Append(InsertSql("tabVoiceCallVocoderSetting", vocoderSetting));
            strb.Append(InsertSql("tabProductAppearance", prodAppearance));
            strb.Append("commit;");
            return ExeNonQuery(strb.ToString());
        }

        /// <summary>
        /// A part whose table holds no row comes back null.
        /// </summary>
        public void GetBssParameters(out Customer customer, out ProductProtocol productProtocol, out VoiceCallVocoderSetting vocoderSetting, out ProductAppearance prodAppearance)
        {
            // Each table is read with select * and no order, and only its first row is kept.
            customer = ExcFirst<Customer>("select * from tabCustomer;");
            productProtocol = ExcFirst<ProductProtocol>("select * from tabProductProtocol;");
            vocoderSetting = ExcFirst<VoiceCallVocoderSetting>("select * from tabVoiceCallVocoderSetting;");
            prodAppearance = ExcFirst<ProductAppearance>("select * from tabProductAppearance;");
        }
        #endregion

        #region FunctionList
        public List<FunctionList> GetFunctionList()
        {
            return ExcList<FunctionList>("select * from tabFunctionList order by FunctionID;");
        }

        public bool SaveFunctionList(List<FunctionList> functionList)
        {
            // Replace deletes every row and then inserts each item. An empty list leaves
            // tabFunctionList empty.
            return Replace("tabFunctionList", functionList);
        }
        #endregion

        #region BusinessOption
        public bool SaveBusinessOption(BusinessOption entity)
        {
            // The entity is wrapped in a one-element array, so tabBusinessOption holds just this
            // row afterwards.
            return Replace("tabBusinessOption", new[] { entity });
        }
        #endregion

        #region PowerLevel
        public List<PowerLevel> GetPowerLevel()
        {
            // Rows are sorted by ModelID and then SettingID, so each model's levels sit together
            // in setting order.
            return ExcList<PowerLevel>("select * from tabPowerLevel order by ModelID, SettingID;");
        }
        #endregion

        #region AfterSales
        /// <summary>
        /// Telephone, fax and email, in that order.
        /// </summary>
        public List<CustomerSupport> GetCustomerSupport()
        {
            // Only Name and SupportInfo are selected. The order comes from ID.
            return ExcList<CustomerSupport>("select Name, SupportInfo from tabCustomerSupport order by ID;");
        }
        #endregion
    }
}
