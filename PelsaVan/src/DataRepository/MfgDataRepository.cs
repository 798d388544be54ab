using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.ManufactureData;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// The manufacturing data (product code, model) of an MFG database or of a profile that it was
    /// copied into. Only what the program reads is there yet: the other members of
    /// IMfgDataRepository have no caller and throw NotImplementedException.
    /// </summary>
    public class MfgDataRepository : SQLiteDataRepository, IMfgDataRepository
    {
        private readonly string dbFilePath;

        public override string ConnString
        {
            get { return this.dbFilePath; }
        }

        public MfgDataRepository(string dbFilePath)
        {
            this.dbFilePath = dbFilePath;
        }

        /// <summary>
        /// null when the database holds no product code.
        /// </summary>
        public MfgProductCode ProductCode
        {
            get { return ExcFirst<MfgProductCode>("select * from tabMfgProductCode;"); }
        }

        /// <summary>
        /// null when the database holds no model.
        /// </summary>
        public string Model
        {
            get
            {
                DataTable dt = ExcDataTable("select Model from tabModel;");
                return dt.Rows.Count > 0 ? dt.Rows[0]["Model"].ToString() : null;
            }
        }

        public MfgProductInfo ProductInfo => throw new NotImplementedException();
        public MfgProductMsn ProductMsn => throw new NotImplementedException();
        public List<BoardInfo> BoardInfoList => throw new NotImplementedException();
        public bool Save(MfgProductCode mfgProductCode) => throw new NotImplementedException();
        public bool Save(MfgProductInfo mfProductInfo) => throw new NotImplementedException();
        public bool Save(MfgProductMsn mfProduction) => throw new NotImplementedException();
        public bool Save(BoardInfo mBoardInfo) => throw new NotImplementedException();
        public bool Save(List<BoardInfo> lstBoardInfo, MfgProductMsn mfProduction) => throw new NotImplementedException();
        public bool Add(BoardInfo mBoardInfo) => throw new NotImplementedException();
        public bool DeleteBoardInfoByType(string ID) => throw new NotImplementedException();
    }
}
